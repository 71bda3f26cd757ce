/*
 * Maps profiles between the client model and the web model, carrying the profile id and name. The
 * single-item methods hold the field copying, and the query, sequence and list overloads only
 * apply them to each element.
 */
using System.Collections.Generic;
using System.Linq;

namespace GymChallenge.Core.Mappers
{
    public static class Profile
    {
        /// <summary>
        /// Copies the id directly, so a client profile keeps its id on the web side.
        /// </summary>
        public static WebModel.Profile ToWebModel(this ClientModel.Profile Profile)
        {
            return new WebModel.Profile
            {
                ProfileId = Profile.ProfileId,
                Name = Profile.Name
            };
        }
        /// <summary>
        /// The projection stays deferred until the query is enumerated.
        /// </summary>
        public static IQueryable<WebModel.Profile> ToWebModel(this IQueryable<ClientModel.Profile> Profiles)
        {
            return Profiles.Select(x => x.ToWebModel());
        }
        public static IEnumerable<WebModel.Profile> ToWebModel(this IEnumerable<ClientModel.Profile> Profiles)
        {
            return Profiles.Select(x => x.ToWebModel());
        }
        /// <summary>
        /// Builds a new list right away from the mapped elements.
        /// </summary>
        public static List<WebModel.Profile> ToWebModel(this List<ClientModel.Profile> Profiles)
        {
            return Profiles.Select(x => x.ToWebModel()).ToList();
        }
        /// <summary>
        /// A web profile without an id maps to client id 0 through GetValueOrDefault.
        /// </summary>
        public static ClientModel.Profile ToClientModel(this WebModel.Profile Profile)
        {
            return new ClientModel.Profile
            {
                ProfileId = Profile.ProfileId.GetValueOrDefault(),
                Name = Profile.Name
            };
        }
        public static IQueryable<ClientModel.Profile> ToClientModel(this IQueryable<WebModel.Profile> Profiles)
        {
            return Profiles.Select(x => x.ToClientModel());
        }
        public static IEnumerable<ClientModel.Profile> ToClientModel(this IEnumerable<WebModel.Profile> Profiles)
        {
            return Profiles.Select(x => x.ToClientModel());
        }
        public static List<ClientModel.Profile> ToClientModel(this List<WebModel.Profile> Profiles)
        {
            return Profiles.Select(x => x.ToClientModel()).ToList();
        }
    }
}
