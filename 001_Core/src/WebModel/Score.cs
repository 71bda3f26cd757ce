/*
 * Web-side score tying a profile and an exercise within a group, where repetitions, weight and
 * duration may each be null.
 */
namespace WebModel
{
    public class Score
    {
        public int GroupId { get; set; }
        public int ProfileId { get; set; }
        public int ProfileGroupId { get; set; }
        public int ExerciseId { get; set; }
        public int ExerciseGroupId { get; set; }
        public int? Repetitions { get; set; }
        public double? Weight { get; set; }
        public double? Duration { get; set; }
    }
}
