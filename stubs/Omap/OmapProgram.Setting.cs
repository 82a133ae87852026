// Stand-in for the Omap program: the system coordinate projection as its window shows it (coordinate type and the
// transverse Mercator parameters, spheroid).
using System.Globalization;

namespace OmapStandIn
{
    public static unsafe partial class OmapProgram
    {
        /// <summary>"type T, CM, FE, FN, k, a, 1/f" of the system projection.</summary>
        public static string Projection
        {
            get
            {
                fixed (byte* b = s_prj)
                {
                    Prj* p = (Prj*)b;
                    return string.Format(CultureInfo.InvariantCulture, "type {0}, CM {1}, FE {2}, FN {3}, k {4}, a {5}, 1/f {6}", p->iCoordType,
                        p->dCentralMeridian, p->dFalseEasting, p->dFalseNorthing, p->dScaleFactor, p->dSemimajorAxis, p->dInverseFlattening);
                }
            }
        }
    }
}
