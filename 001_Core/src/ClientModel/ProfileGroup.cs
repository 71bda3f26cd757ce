/*
 * Client-side membership of a profile in a group, with the member's age, weight and height.
 */
using System.ComponentModel.DataAnnotations;

namespace ClientModel
{
    public class ProfileGroup
    {
        public int ProfileGroupId { get; set; }
        public int GroupId { get; set; }

        /// <summary>
        /// Rejects the default 0, so a profile must be chosen.
        /// </summary>
        [Range(1, int.MaxValue, ErrorMessage = "Select a profile.")]
        public int ProfileId { get; set; }

        public int Age { get; set; }
        public double Weight { get; set; }
        public double Height { get; set; }
    }
}
