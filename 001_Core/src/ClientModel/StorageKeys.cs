/*
 * Six nullable string keys, each named after one record kind, from groups and profiles to scores
 * and exercise groups.
 */
namespace ClientModel
{
    public class StorageKeys
    {
        public string? GroupKey { get; set; }
        public string? ProfileKey { get; set; }
        public string? ExerciseKey { get; set; }
        public string? ScoreKey { get; set; }
        public string? ProfileGroupKey { get; set; }
        public string? ExerciseGroupKey { get; set; }
    }
}
