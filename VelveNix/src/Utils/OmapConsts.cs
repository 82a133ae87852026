/*
 * Named codes the utilities use. Object types follow OmapDef (sign 7, track 8, directions 11, shape 13); a track
 * point whose altitude is 65536 starts a new ring or path.
 */
namespace VelveNix.Utils
{
    enum TrackFlags
    {
        OMAP_RGNSPLITTER = 65536
    }

    // What MathUtil.GetClockDirection returns for an anticlockwise ring (Y up); a clockwise one gives 1
    enum ClockDir
    {
        ANTI_CLOCK = -1
    }

    enum GroupType
    {
        AREA = OmapDef.OMAP_OBJ_TYPE_SHAPE
    }

    // Positions in FieldUtil.OShapeField
    enum OShapeFieldIdx
    {
        LINECOLOR = 0,
        AREACOLOR = 3
    }

    // Omap's track show types
    enum tagEditorShapType
    {
        eeditCircle = 7,
        eeditArc = 9,
        eeditBezier = 10
    }

    enum tagEditorFeaType
    {
        eedit_polyline = OmapDef.OMAP_OBJ_TYPE_TRACK
    }

    enum eDrawStyle
    {
        DRAW_PT = OmapDef.OMAP_OBJ_TYPE_SIGN,
        DRAW_LN = OmapDef.OMAP_OBJ_TYPE_TRACK,
        DRAW_RECT = OmapDef.OMAP_OBJ_TYPE_DIR,
        DRAW_SHAPE = OmapDef.OMAP_OBJ_TYPE_SHAPE
    }

    static class OApiDef
    {
        public const int MAPOBJ_SIGN = OmapDef.OMAP_OBJ_TYPE_SIGN;
        public const int MAPOBJ_TRACK = OmapDef.OMAP_OBJ_TYPE_TRACK;
        public const int MAPOBJ_SHAPE = OmapDef.OMAP_OBJ_TYPE_SHAPE;
    }

    static class MapSignDefineUtil
    {
        // Default text colour, an index into AnnotationUtil.dwClrIdxs: entry 6 is black
        public static readonly int[] TXTCOLOR = { 6 };
    }
}
