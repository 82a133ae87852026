// Stand-in for the host's object library: ESRI.ArcGIS.Geometry spatial references (projected and geographic
// coordinate systems, factory, coordinate frame transformation); WKT is read and coordinates are transformed
// with ProjNET (members the add-in calls, plus FromPrj for the shapefile workspace).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PNet = ProjNet.CoordinateSystems;

namespace ESRI.ArcGIS.Geometry
{
    public partial interface ISpatialReference
    {
        string Name { get; }
        int FactoryCode { get; }
    }

    public partial interface IProjectedCoordinateSystem : ISpatialReference
    {
        IGeographicCoordinateSystem GeographicCoordinateSystem { get; }
        IProjection Projection { get; }
        ILinearUnit CoordinateUnit { get; }
        double FalseEasting { get; }
        double FalseNorthing { get; }
        double ScaleFactor { get; }
        double get_CentralMeridian(bool inDegrees);
    }

    public partial interface IProjectedCoordinateSystem5 : IProjectedCoordinateSystem
    {
        new double FalseEasting { get; set; }
        new double FalseNorthing { get; set; }
        new double ScaleFactor { get; set; }
        double LatitudeOfOrigin { get; set; }
        void set_CentralMeridian(bool inDegrees, double value);
    }

    public partial interface IProjectedCoordinateSystemEdit
    {
        void Define(string name, string alias, string abbreviation, string remarks, string usage,
            IGeographicCoordinateSystem geographicCoordinateSystem, ILinearUnit projectedUnit, IProjection projection, IParameter[] parameters);
    }

    public partial interface IGeographicCoordinateSystem : ISpatialReference
    {
        IDatum Datum { get; }
    }

    public partial interface IDatum
    {
        string Name { get; }
        ISpheroid Spheroid { get; }
    }

    public partial interface ISpheroid
    {
        double SemiMajorAxis { get; }
        double SemiMinorAxis { get; }
        double Flattening { get; }
    }

    public partial interface IProjection { string Name { get; } }
    public partial interface IProjectionGEN : IProjection { IParameter[] GetDefaultParameters(); }

    public partial interface IParameter
    {
        string Name { get; }
        double Value { get; set; }
    }

    public partial interface IUnit { string Name { get; } }
    public partial interface ILinearUnit : IUnit { double MetersPerUnit { get; } }

    public partial interface ISpatialReferenceFactory
    {
        IProjectedCoordinateSystem CreateProjectedCoordinateSystem(int pcsType);
        IGeographicCoordinateSystem CreateGeographicCoordinateSystem(int gcsType);
        IUnit CreateUnit(int unitType);
    }

    public partial interface ISpatialReferenceFactory2 : ISpatialReferenceFactory
    {
        IProjection CreateProjection(int projectionType);
    }

    public partial interface IGeoTransformation
    {
        void PutSpatialReferences(ISpatialReference from, ISpatialReference to);
    }

    public partial interface ICoordinateFrameTransformation : IGeoTransformation
    {
        void PutParameters(double dx, double dy, double dz, double rx, double ry, double rz, double ds);
    }

    /// <summary>Builds spatial references from WKT (the text of a .prj file).</summary>
    public static partial class SpatialReferences
    {
        public static ISpatialReference FromPrj(string wkt)
        {
            PNet.CoordinateSystem cs = new PNet.CoordinateSystemFactory().CreateFromWkt(wkt);
            if (cs is PNet.ProjectedCoordinateSystem p) return FromProjNet(p);
            if (cs is PNet.GeographicCoordinateSystem g) return FromProjNet(g);
            throw new ArgumentException("Not a projected or geographic coordinate system: " + cs.Name, nameof(wkt));
        }

        internal static ProjectedCoordinateSystemClass FromProjNet(PNet.ProjectedCoordinateSystem p)
        {
            var pcs = new ProjectedCoordinateSystemClass();
            var projection = new ProjectionClass(p.Projection.ClassName,
                Enumerable.Range(0, p.Projection.NumParameters).Select(i => p.Projection.GetParameter(i).Name));
            pcs.Define(p.Name, p.Alias, p.Abbreviation, p.Remarks, "", FromProjNet(p.GeographicCoordinateSystem),
                new LinearUnitClass(p.LinearUnit.Name, p.LinearUnit.MetersPerUnit), projection,
                Enumerable.Range(0, p.Projection.NumParameters)
                    .Select(i => (IParameter)new ParameterClass(p.Projection.GetParameter(i).Name, p.Projection.GetParameter(i).Value)).ToArray());
            pcs.FactoryCode = Code(p);
            return pcs;
        }

        internal static GeographicCoordinateSystemClass FromProjNet(PNet.GeographicCoordinateSystem g)
        {
            PNet.Ellipsoid e = g.HorizontalDatum.Ellipsoid;
            return new GeographicCoordinateSystemClass
            {
                Name = g.Name,
                FactoryCode = Code(g),
                Datum = new DatumClass(g.HorizontalDatum.Name, new SpheroidClass(e.Name, e.SemiMajorAxis * e.AxisUnit.MetersPerUnit, e.InverseFlattening)),
                PrimeMeridianName = g.PrimeMeridian.Name,
                PrimeMeridianLongitude = g.PrimeMeridian.Longitude,
                AngularUnitName = g.AngularUnit.Name,
                RadiansPerUnit = g.AngularUnit.RadiansPerUnit,
            };
        }

        private static int Code(PNet.Info info) => info.AuthorityCode > 0 ? (int)info.AuthorityCode : 0;

        internal static string Num(double v) => v.ToString("R", CultureInfo.InvariantCulture);

        /// <summary>WKT of a stand-in spatial reference; toWgs84 (7 Bursa-Wolf values) is written into its datum.</summary>
        internal static string ToWkt(ISpatialReference sr, double[] toWgs84)
        {
            if (sr is GeographicCoordinateSystemClass g)
            {
                var s = (SpheroidClass)g.Datum.Spheroid;
                return $"GEOGCS[\"{g.Name}\",DATUM[\"{g.Datum.Name}\",SPHEROID[\"{s.Name}\",{Num(s.SemiMajorAxis)},{Num(s.InverseFlattening)}]," +
                       $"TOWGS84[{string.Join(",", toWgs84.Select(Num))}]],PRIMEM[\"{g.PrimeMeridianName}\",{Num(g.PrimeMeridianLongitude)}]," +
                       $"UNIT[\"{g.AngularUnitName}\",{Num(g.RadiansPerUnit)}]]";
            }
            var p = (ProjectedCoordinateSystemClass)sr;
            return $"PROJCS[\"{p.Name}\",{ToWkt(p.GeographicCoordinateSystem, toWgs84)},PROJECTION[\"{p.Projection.Name}\"]," +
                   string.Concat(p.Parameters.Select(x => $"PARAMETER[\"{x.Name}\",{Num(x.Value)}],")) +
                   $"UNIT[\"{p.CoordinateUnit.Name}\",{Num(p.CoordinateUnit.MetersPerUnit)}]]";
        }
    }

    public partial class ProjectedCoordinateSystemClass : IProjectedCoordinateSystem5, IProjectedCoordinateSystemEdit
    {
        internal List<IParameter> Parameters = new List<IParameter>();

        public string Name { get; private set; }
        public int FactoryCode { get; internal set; }
        public IGeographicCoordinateSystem GeographicCoordinateSystem { get; private set; }
        public IProjection Projection { get; private set; }
        public ILinearUnit CoordinateUnit { get; private set; }

        public double FalseEasting { get => Get("False_Easting"); set => Set("False_Easting", value); }
        public double FalseNorthing { get => Get("False_Northing"); set => Set("False_Northing", value); }
        public double ScaleFactor { get => Get("Scale_Factor"); set => Set("Scale_Factor", value); }
        public double LatitudeOfOrigin { get => Get("Latitude_Of_Origin"); set => Set("Latitude_Of_Origin", value); }

        // The parameter is held in the geographic system's angular unit.
        public double get_CentralMeridian(bool inDegrees) => Get("Central_Meridian") * (inDegrees ? DegreesPerUnit : 1);
        public void set_CentralMeridian(bool inDegrees, double value) => Set("Central_Meridian", value / (inDegrees ? DegreesPerUnit : 1));

        public void Define(string name, string alias, string abbreviation, string remarks, string usage,
            IGeographicCoordinateSystem geographicCoordinateSystem, ILinearUnit projectedUnit, IProjection projection, IParameter[] parameters)
        {
            Name = name;
            GeographicCoordinateSystem = geographicCoordinateSystem;
            CoordinateUnit = projectedUnit;
            Projection = projection;
            Parameters = parameters.Select(p => (IParameter)new ParameterClass(p.Name, p.Value)).ToList();
        }

        private double DegreesPerUnit => ((GeographicCoordinateSystemClass)GeographicCoordinateSystem).RadiansPerUnit * 180 / Math.PI;

        private IParameter Find(string name) => Parameters.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));

        // A parameter the projection does not take reads as its default (see ProjectionClass).
        private double Get(string name) => Find(name)?.Value ?? ProjectionClass.DefaultValue(name);

        private void Set(string name, double value)
        {
            IParameter p = Find(name);
            if (p == null) Parameters.Add(new ParameterClass(name, value)); else p.Value = value;
        }
    }

    internal partial class GeographicCoordinateSystemClass : IGeographicCoordinateSystem
    {
        public string Name { get; set; }
        public int FactoryCode { get; set; }
        public IDatum Datum { get; set; }
        internal string PrimeMeridianName;
        internal double PrimeMeridianLongitude;
        internal string AngularUnitName;
        internal double RadiansPerUnit;
    }

    internal partial class DatumClass : IDatum
    {
        public DatumClass(string name, ISpheroid spheroid) { Name = name; Spheroid = spheroid; }
        public string Name { get; }
        public ISpheroid Spheroid { get; }
    }

    internal partial class SpheroidClass : ISpheroid
    {
        public SpheroidClass(string name, double semiMajorAxis, double inverseFlattening)
        {
            Name = name;
            SemiMajorAxis = semiMajorAxis;
            InverseFlattening = inverseFlattening;
        }

        public string Name { get; }
        public double SemiMajorAxis { get; }
        internal double InverseFlattening { get; }
        public double Flattening => InverseFlattening == 0 ? 0 : 1 / InverseFlattening;
        public double SemiMinorAxis => SemiMajorAxis * (1 - Flattening);
    }

    /// <summary>A projection method and the names of its parameters (defaults: 1 for scale factors, 0 otherwise).</summary>
    internal partial class ProjectionClass : IProjectionGEN
    {
        private readonly string[] m_parameterNames;

        public ProjectionClass(string name, IEnumerable<string> parameterNames)
        {
            Name = name;
            m_parameterNames = parameterNames.ToArray();
        }

        public string Name { get; }

        public IParameter[] GetDefaultParameters() => m_parameterNames.Select(n => (IParameter)new ParameterClass(n, DefaultValue(n))).ToArray();

        internal static double DefaultValue(string parameterName) => parameterName.IndexOf("scale", StringComparison.OrdinalIgnoreCase) >= 0 ? 1 : 0;
    }

    internal partial class ParameterClass : IParameter
    {
        public ParameterClass(string name, double value) { Name = name; Value = value; }
        public string Name { get; }
        public double Value { get; set; }
    }

    internal partial class LinearUnitClass : ILinearUnit
    {
        public LinearUnitClass(string name, double metersPerUnit) { Name = name; MetersPerUnit = metersPerUnit; }
        public string Name { get; }
        public double MetersPerUnit { get; }
    }

    /// <summary>Factory for the coordinate systems, projections and units whose codes ProjNET defines itself.</summary>
    public partial class SpatialReferenceEnvironmentClass : ISpatialReferenceFactory2
    {
        public IProjectedCoordinateSystem CreateProjectedCoordinateSystem(int pcsType)
        {
            if (pcsType == 3857) return SpatialReferences.FromProjNet(PNet.ProjectedCoordinateSystem.WebMercator);
            int zone = pcsType % 100;
            if ((pcsType / 100 == 326 || pcsType / 100 == 327) && zone >= 1 && zone <= 60)
                return SpatialReferences.FromProjNet(PNet.ProjectedCoordinateSystem.WGS84_UTM(zone, pcsType / 100 == 326));
            throw new ArgumentException("Unknown projected coordinate system code " + pcsType, nameof(pcsType));
        }

        public IGeographicCoordinateSystem CreateGeographicCoordinateSystem(int gcsType)
        {
            if (gcsType == (int)esriSRGeoCSType.esriSRGeoCS_WGS1984) return SpatialReferences.FromProjNet(PNet.GeographicCoordinateSystem.WGS84);
            throw new ArgumentException("Unknown geographic coordinate system code " + gcsType, nameof(gcsType));
        }

        public IUnit CreateUnit(int unitType)
        {
            if (unitType == (int)esriSRUnitType.esriSRUnit_Meter) return new LinearUnitClass("Meter", 1);
            throw new ArgumentException("Unknown unit code " + unitType, nameof(unitType));
        }

        public IProjection CreateProjection(int projectionType)
        {
            if (projectionType == (int)esriSRProjectionType.esriSRProjection_TransverseMercator)
                return new ProjectionClass("Transverse_Mercator",
                    new[] { "False_Easting", "False_Northing", "Central_Meridian", "Scale_Factor", "Latitude_Of_Origin" });
            throw new ArgumentException("Unknown projection code " + projectionType, nameof(projectionType));
        }
    }

    /// <summary>Seven-parameter coordinate frame transformation between two spatial references.</summary>
    public partial class CoordinateFrameTransformationClass : ICoordinateFrameTransformation
    {
        internal ISpatialReference From, To;
        internal double[] Parameters = new double[7];

        public void PutSpatialReferences(ISpatialReference from, ISpatialReference to) { From = from; To = to; }

        // dx, dy, dz in metres, rotations in arc-seconds, ds in parts per million.
        public void PutParameters(double dx, double dy, double dz, double rx, double ry, double rz, double ds) =>
            Parameters = new[] { dx, dy, dz, rx, ry, rz, ds };
    }

    public partial class PointClass
    {
        /// <summary>
        /// Moves the point from the transformation's "from" system to its "to" system (or back): the source datum is
        /// given the transformation as its shift to the target frame. ProjNET applies shifts in the position vector
        /// convention, so the coordinate frame rotations enter with their signs turned.
        /// </summary>
        public override void ProjectEx(ISpatialReference newReferenceSystem, esriTransformDirection direction,
            IGeoTransformation transformation, bool bAngularDensify, double maxSegmentLength, double maxDeviation)
        {
            var cf = (CoordinateFrameTransformationClass)transformation;
            double[] p = cf.Parameters, shift = { p[0], p[1], p[2], -p[3], -p[4], -p[5], p[6] }, none = new double[7];
            var factory = new PNet.CoordinateSystemFactory();
            var source = factory.CreateFromWkt(SpatialReferences.ToWkt(cf.From, shift));
            var target = factory.CreateFromWkt(SpatialReferences.ToWkt(cf.To, none));
            var mt = new ProjNet.CoordinateSystems.Transformations.CoordinateTransformationFactory()
                .CreateFromCoordinateSystems(source, target).MathTransform;
            if (direction != esriTransformDirection.esriTransformForward) mt = mt.Inverse();
            double x = X, y = Y, z = ZAware ? Z : 0;
            mt.Transform(ref x, ref y, ref z);
            X = x;
            Y = y;
            if (ZAware) Z = z;
            SpatialReference = newReferenceSystem;
        }
    }
}
