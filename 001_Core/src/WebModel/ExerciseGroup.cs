/*
 * Web-side mirror of the client exercise group, with the same fields but no validation attributes.
 */
namespace WebModel
{
    public class ExerciseGroup
    {
        public int ExerciseGroupId { get; set; }
        public int GroupId { get; set; }
        public int ExerciseId { get; set; }
        public int CalcTypeId { get; set; }
        public double Duration { get; set; }
        public double ProcentageWeight { get; set; }
    }
}
