/*
 * Graph-control keys: three IDS_GRAPH_ values equal their names, while IDS_GRAPH_TARGET and
 * IDS_GRAPH_SAMPLE hold the bare words TARGET and SAMPLE.
 */
namespace Selretec.Constants
{
    public static class PeaksGraphControlConstant
    {
        public const string IDS_GRAPH_TRENDGRAPH = "IDS_GRAPH_TRENDGRAPH";
        public const string IDS_GRAPH_HISTOGRAMGRAPH = "IDS_GRAPH_HISTOGRAMGRAPH";
        public const string IDS_GRAPH_LABGRAPH = "IDS_GRAPH_LABGRAPH";
        public const string IDS_GRAPH_TARGET = "TARGET";
        public const string IDS_GRAPH_SAMPLE = "SAMPLE";
    }
}
