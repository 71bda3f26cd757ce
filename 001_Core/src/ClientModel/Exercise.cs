/*
 * Client-side exercise whose name must be set to pass validation.
 */
using System.ComponentModel.DataAnnotations;

namespace ClientModel
{
    public class Exercise
    {
        public int ExerciseId { get; set; }

        [Required]
        public string? Name { get; set; }
    }
}
