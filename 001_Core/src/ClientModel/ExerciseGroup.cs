/*
 * Client-side link between a group and an exercise, carrying calculation settings.
 */
using System.ComponentModel.DataAnnotations;

namespace ClientModel
{
    public class ExerciseGroup
    {
        public int ExerciseGroupId { get; set; }
        public int GroupId { get; set; }

        /// <summary>
        /// The default 0 fails this check, so an exercise must be picked.
        /// </summary>
        [Range(1, int.MaxValue, ErrorMessage = "Select an exercise.")]
        public int ExerciseId { get; set; }

        public int CalcTypeId { get; set; }
        public double Duration { get; set; }
        public double ProcentageWeight { get; set; }
    }
}
