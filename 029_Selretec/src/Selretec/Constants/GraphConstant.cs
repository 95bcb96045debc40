/*
 * Gathers eleven graph-kind keys as const strings, each equal to its identifier. IDS_GRAPH_LAB is
 * a prefix of IDS_GRAPH_LAB_3D, and the two DELTA keys differ only by the HUNTER_ segment, so
 * lookups need exact equality to keep them apart.
 */
namespace Selretec.Constants
{
    public static class GraphConstant
    {
        public const string IDS_GRAPH_LAB = "IDS_GRAPH_LAB";
        public const string IDS_GRAPH_SPECTRAL = "IDS_GRAPH_SPECTRAL";
        public const string IDS_GRAPH_HUNTER_LAB = "IDS_GRAPH_HUNTER_LAB";
        public const string IDS_GRAPH_HISTGRAM = "IDS_GRAPH_HISTGRAM";
        public const string IDS_GRAPH_DELTA_LAB = "IDS_GRAPH_DELTA_LAB";
        public const string IDS_GRAPH_DELTA_HUNTER_LAB = "IDS_GRAPH_DELTA_HUNTER_LAB";
        public const string IDS_GRAPH_IMAGE = "IDS_GRAPH_IMAGE";
        public const string IDS_GRAPH_LINE = "IDS_GRAPH_LINE";
        public const string IDS_GRAPH_XY = "IDS_GRAPH_XY";
        public const string IDS_GRAPH_LAB_3D = "IDS_GRAPH_LAB_3D";
        public const string IDS_GRAPH_2AXIS = "IDS_GRAPH_2AXIS";
    }
}
