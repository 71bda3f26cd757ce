/*
 * Client-side profile with an id and a name that validation requires.
 */
using System.ComponentModel.DataAnnotations;

namespace ClientModel
{
    public class Profile
    {
        public int ProfileId { get; set; }

        [Required]
        public string? Name { get; set; }
    }
}
