/*
 * Maps groups between the client model and the web model, carrying only id and name. Collection
 * overloads defer to the single-item methods, with the List versions materializing a new list and
 * the query and sequence versions staying deferred.
 */
using System.Collections.Generic;
using System.Linq;

namespace GymChallenge.Core.Mappers
{
    public static class Group
    {
        public static WebModel.Group ToWebModel(this ClientModel.Group group)
        {
            return new WebModel.Group
            {
                GroupId = group.GroupId,
                Name = group.Name
            };
        }
        /// <summary>
        /// Returns an unexecuted projection of the source query.
        /// </summary>
        public static IQueryable<WebModel.Group> ToWebModel(this IQueryable<ClientModel.Group> groups)
        {
            return groups.Select(x => x.ToWebModel());
        }
        public static IEnumerable<WebModel.Group> ToWebModel(this IEnumerable<ClientModel.Group> groups)
        {
            return groups.Select(x => x.ToWebModel());
        }
        /// <summary>
        /// A List argument resolves here rather than to the IEnumerable overload, so the caller
        /// gets a List back.
        /// </summary>
        public static List<WebModel.Group> ToWebModel(this List<ClientModel.Group> groups)
        {
            return groups.Select(x => x.ToWebModel()).ToList();
        }
        /// <summary>
        /// A missing web group id turns into 0 in the client model.
        /// </summary>
        public static ClientModel.Group ToClientModel(this WebModel.Group group)
        {
            return new ClientModel.Group
            {
                GroupId = group.GroupId.GetValueOrDefault(),
                Name = group.Name
            };
        }
        public static IQueryable<ClientModel.Group> ToClientModel(this IQueryable<WebModel.Group> groups)
        {
            return groups.Select(x => x.ToClientModel());
        }
        public static IEnumerable<ClientModel.Group> ToClientModel(this IEnumerable<WebModel.Group> groups)
        {
            return groups.Select(x => x.ToClientModel());
        }
        public static List<ClientModel.Group> ToClientModel(this List<WebModel.Group> groups)
        {
            return groups.Select(x => x.ToClientModel()).ToList();
        }
    }
}
