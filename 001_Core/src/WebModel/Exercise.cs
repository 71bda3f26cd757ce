/*
 * Web-side exercise whose id may be null, unlike the client model's int.
 */
namespace WebModel
{
    public class Exercise
    {
        public int? ExerciseId { get; set; }
        public string? Name { get; set; }
    }
}
