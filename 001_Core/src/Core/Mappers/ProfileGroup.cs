/*
 * Maps the link between a profile and a group, with the age, height and weight recorded for it,
 * between the client model and the web model. Every field is copied unchanged in both directions,
 * and the collection overloads reuse the single-item methods.
 */
using System.Collections.Generic;
using System.Linq;

namespace GymChallenge.Core.Mappers
{
    public static class ProfileGroup
    {
        /// <summary>
        /// Copies all six fields directly, with no defaulting of missing values.
        /// </summary>
        public static WebModel.ProfileGroup ToWebModel(this ClientModel.ProfileGroup ProfileGroup)
        {
            return new WebModel.ProfileGroup
            {
                ProfileGroupId= ProfileGroup.ProfileGroupId,
                Age= ProfileGroup.Age,
                GroupId= ProfileGroup.GroupId,
                Height= ProfileGroup.Height,
                ProfileId=ProfileGroup.ProfileId,
                Weight=ProfileGroup.Weight
            };
        }
        /// <summary>
        /// Deferred projection over the source query.
        /// </summary>
        public static IQueryable<WebModel.ProfileGroup> ToWebModel(this IQueryable<ClientModel.ProfileGroup> ProfileGroups)
        {
            return ProfileGroups.Select(x => x.ToWebModel());
        }
        public static IEnumerable<WebModel.ProfileGroup> ToWebModel(this IEnumerable<ClientModel.ProfileGroup> ProfileGroups)
        {
            return ProfileGroups.Select(x => x.ToWebModel());
        }
        /// <summary>
        /// Materializes into a new list at call time.
        /// </summary>
        public static List<WebModel.ProfileGroup> ToWebModel(this List<ClientModel.ProfileGroup> ProfileGroups)
        {
            return ProfileGroups.Select(x => x.ToWebModel()).ToList();
        }
        /// <summary>
        /// Copies ids and body measurements back without defaulting, so the web model must supply
        /// values compatible with the client model.
        /// </summary>
        public static ClientModel.ProfileGroup ToClientModel(this WebModel.ProfileGroup ProfileGroup)
        {
            return new ClientModel.ProfileGroup
            {
                ProfileGroupId = ProfileGroup.ProfileGroupId,
                Age = ProfileGroup.Age,
                GroupId = ProfileGroup.GroupId,
                Height = ProfileGroup.Height,
                ProfileId = ProfileGroup.ProfileId,
                Weight = ProfileGroup.Weight
            };
        }
        public static IQueryable<ClientModel.ProfileGroup> ToClientModel(this IQueryable<WebModel.ProfileGroup> ProfileGroups)
        {
            return ProfileGroups.Select(x => x.ToClientModel());
        }
        public static IEnumerable<ClientModel.ProfileGroup> ToClientModel(this IEnumerable<WebModel.ProfileGroup> ProfileGroups)
        {
            return ProfileGroups.Select(x => x.ToClientModel());
        }
        public static List<ClientModel.ProfileGroup> ToClientModel(this List<WebModel.ProfileGroup> ProfileGroups)
        {
            return ProfileGroups.Select(x => x.ToClientModel()).ToList();
        }
    }
}
