// Stand-in for the host's object library: conversion between the stand-in's geometries (ESRI.ArcGIS.Geometry) and
// NetTopologySuite geometries, which read and write shapefiles and answer spatial questions; and geometry copies.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ESRI.ArcGIS.Geometry;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Geodatabase
{
    internal static partial class NtsGeometry
    {
        private static readonly Nts.GeometryFactory Factory = new Nts.GeometryFactory();
        private static readonly MethodInfo MemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>Curves are sampled into vertices; polygon rings keep their role (clockwise exterior, counter-clockwise hole).</summary>
        internal static Nts.Geometry ToNts(IGeometry g)
        {
            if (g is IPoint)
            {
                IPoint p = (IPoint)g;
                return Factory.CreatePoint(double.IsNaN(p.Z) ? new Nts.Coordinate(p.X, p.Y) : new Nts.CoordinateZ(p.X, p.Y, p.Z));
            }
            if (g is IEnvelope)
            {
                IEnvelope e = (IEnvelope)g;
                return Factory.ToGeometry(new Nts.Envelope(e.XMin, e.XMax, e.YMin, e.YMax));
            }
            if (g is Multipoint)
            {
                Multipoint m = (Multipoint)g;
                return Factory.CreateMultiPoint(Enumerable.Range(0, m.PointCount).Select(i => Factory.CreatePoint(new Nts.Coordinate(m.get_Point(i).X, m.get_Point(i).Y))).ToArray());
            }
            if (g is IPolygon4)
            {
                IPolygon4 polygon = (IPolygon4)g;
                IGeometryCollection shells = (IGeometryCollection)polygon.ExteriorRingBag;
                return Factory.BuildGeometry(Enumerable.Range(0, shells.GeometryCount).Select(i =>
                {
                    RingClass shell = (RingClass)shells.get_Geometry(i);
                    IGeometryCollection holes = (IGeometryCollection)polygon.get_InteriorRingBag(shell);
                    return Factory.CreatePolygon(Ring(shell), Enumerable.Range(0, holes.GeometryCount).Select(h => Ring((RingClass)holes.get_Geometry(h))).ToArray());
                }).ToList());
            }
            if (g is PolylineClass)
            {
                Nts.LineString[] lines = ((PolylineClass)g).Parts.Select(part => Factory.CreateLineString(Coordinates(part, false))).ToArray();
                return lines.Length == 1 ? (Nts.Geometry)lines[0] : Factory.CreateMultiLineString(lines);
            }
            throw new NotSupportedException("No conversion for geometry type " + g.GeometryType);
        }

        private static Nts.LinearRing Ring(RingClass ring) { return Factory.CreateLinearRing(Coordinates(ring, true)); }

        private static Nts.Coordinate[] Coordinates(PathClass path, bool closed)
        {
            List<Nts.Coordinate> points = path.Densify().Select(p => new Nts.Coordinate(p.X, p.Y)).ToList();
            Nts.Coordinate end = closed ? points[0] : new Nts.Coordinate(path.get_Point(path.PointCount - 1).X, path.get_Point(path.PointCount - 1).Y);
            if (!points[points.Count - 1].Equals2D(end))
                points.Add(end);
            return points.ToArray();
        }

        internal static IGeometry FromNts(Nts.Geometry g, ISpatialReference sr)
        {
            GeometryBase result;
            object missing = Type.Missing;
            if (g is Nts.Point)
                result = new PointClass { X = ((Nts.Point)g).X, Y = ((Nts.Point)g).Y, Z = ((Nts.Point)g).Z };
            else if (g is Nts.MultiPoint)
            {
                Multipoint m = new Multipoint();
                foreach (Nts.Coordinate c in g.Coordinates)
                    m.AddPoint(new PointClass { X = c.X, Y = c.Y }, ref missing, ref missing);
                result = m;
            }
            else if (g is Nts.ILineal)
            {
                PolylineClass line = new PolylineClass();
                for (int i = 0; i < g.NumGeometries; i++)
                    line.AddGeometry(Path(new PathClass(), g.GetGeometryN(i).Coordinates), ref missing, ref missing);
                result = line;
            }
            else if (g is Nts.IPolygonal)
            {
                PolygonClass polygon = new PolygonClass();
                for (int i = 0; i < g.NumGeometries; i++)
                {
                    Nts.Polygon part = (Nts.Polygon)g.GetGeometryN(i);
                    polygon.AddGeometry(Path(new RingClass(), Oriented(part.Shell, false)), ref missing, ref missing);
                    foreach (Nts.LinearRing hole in part.Holes)
                        polygon.AddGeometry(Path(new RingClass(), Oriented(hole, true)), ref missing, ref missing);
                }
                result = polygon;
            }
            else
                throw new NotSupportedException("No conversion for geometry type " + g.GeometryType);
            result.SpatialReference = sr;
            return result;
        }

        private static Nts.Coordinate[] Oriented(Nts.LinearRing ring, bool counterClockwise)
        {
            return NetTopologySuite.Algorithm.Orientation.IsCCW(ring.CoordinateSequence) == counterClockwise ? ring.Coordinates : ring.Coordinates.Reverse().ToArray();
        }

        private static PathClass Path(PathClass path, IEnumerable<Nts.Coordinate> points)
        {
            path.SetPoints(points.Select(c => new WKSPoint { X = c.X, Y = c.Y }));
            return path;
        }

        /// <summary>A field value as a row gets it: geometries are copied (parts and segments too), other values are kept.</summary>
        internal static object CopyValue(object value)
        {
            object missing = Type.Missing;
            if (value is PolycurveBase)
            {
                PolycurveBase copy = (PolycurveBase)Activator.CreateInstance(value.GetType());
                foreach (PathClass part in ((PolycurveBase)value).Parts)
                    copy.AddGeometry((IGeometry)CopyValue(part), ref missing, ref missing);
                copy.SpatialReference = ((PolycurveBase)value).SpatialReference;
                return copy;
            }
            if (value is PathClass)
            {
                PathClass path = (PathClass)value, copy = (PathClass)Activator.CreateInstance(value.GetType());
                if (path.SegmentCount == 0)
                    copy.SetPoints(path.Densify());
                foreach (SegmentBase segment in path.Segs)
                    copy.Segs.Add((SegmentBase)MemberwiseClone.Invoke(segment, null));
                return copy;
            }
            if (value is Multipoint)
            {
                Multipoint m = (Multipoint)value, copy = new Multipoint { SpatialReference = m.SpatialReference };
                for (int i = 0; i < m.PointCount; i++)
                    copy.AddPoint(m.get_Point(i), ref missing, ref missing);
                return copy;
            }
            return value is GeometryBase ? MemberwiseClone.Invoke(value, null) : value;
        }
    }
}
