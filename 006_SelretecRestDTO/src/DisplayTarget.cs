/*
 * Display row for a target: its id, its name and a sample total that is 0 until set.
 */
namespace Selretec.Rest.DTO
{
    public class DisplayTarget
    {
        public string TargetId { get; set; }
        public string TargetName { get; set; }
        public int TotalSampleCount { get; set; }
    }
}
