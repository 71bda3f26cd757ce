/*
 * Client-side group with an id and a name that validation requires.
 */
using System.ComponentModel.DataAnnotations;

namespace ClientModel
{
    public class Group
    {
        public int GroupId { get; set; }

        [Required]
        public string? Name { get; set; }
    }
}
