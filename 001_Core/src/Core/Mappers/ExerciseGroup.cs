/*
 * Converts exercise groups between the client model and the web model in both directions, copying
 * the same six fields each way. Single-item methods do the work, and the query, sequence and list
 * overloads apply them per element. Unlike the exercise, group and profile mappers, no field is
 * null-defaulted here, so both sides must use compatible types for every field.
 */
using System.Collections.Generic;
using System.Linq;

namespace GymChallenge.Core.Mappers
{
    public static class ExerciseGroup
    {
        /// <summary>
        /// Copies all six fields as they are, including the calculation type, duration and
        /// percentage weight, so a value reaches the web model unchanged.
        /// </summary>
        public static WebModel.ExerciseGroup ToWebModel(this ClientModel.ExerciseGroup ExerciseGroup)
        {
            return new WebModel.ExerciseGroup
            {
                ExerciseGroupId = ExerciseGroup.ExerciseGroupId,
                GroupId = ExerciseGroup.GroupId,
                CalcTypeId = ExerciseGroup.CalcTypeId,
                Duration = ExerciseGroup.Duration,
                ExerciseId = ExerciseGroup.ExerciseId,
                ProcentageWeight = ExerciseGroup.ProcentageWeight
            };
        }
        /// <summary>
        /// Deferred projection: nothing is mapped until the query is enumerated.
        /// </summary>
        public static IQueryable<WebModel.ExerciseGroup> ToWebModel(this IQueryable<ClientModel.ExerciseGroup> ExerciseGroups)
        {
            return ExerciseGroups.Select(x => x.ToWebModel());
        }
        public static IEnumerable<WebModel.ExerciseGroup> ToWebModel(this IEnumerable<ClientModel.ExerciseGroup> ExerciseGroups)
        {
            return ExerciseGroups.Select(x => x.ToWebModel());
        }
        /// <summary>
        /// Materializes immediately into a new list.
        /// </summary>
        public static List<WebModel.ExerciseGroup> ToWebModel(this List<ClientModel.ExerciseGroup> ExerciseGroups)
        {
            return ExerciseGroups.Select(x => x.ToWebModel()).ToList();
        }
        /// <summary>
        /// Copies fields without defaulting, so an exercise group id reaches the client model in
        /// the same form it had on the web side.
        /// </summary>
        public static ClientModel.ExerciseGroup ToClientModel(this WebModel.ExerciseGroup ExerciseGroup)
        {
            return new ClientModel.ExerciseGroup
            {
                ExerciseGroupId = ExerciseGroup.ExerciseGroupId,
                GroupId = ExerciseGroup.GroupId,
                CalcTypeId = ExerciseGroup.CalcTypeId,
                Duration = ExerciseGroup.Duration,
                ExerciseId = ExerciseGroup.ExerciseId,
                ProcentageWeight = ExerciseGroup.ProcentageWeight
            };
        }
        public static IQueryable<ClientModel.ExerciseGroup> ToClientModel(this IQueryable<WebModel.ExerciseGroup> ExerciseGroups)
        {
            return ExerciseGroups.Select(x => x.ToClientModel());
        }
        public static IEnumerable<ClientModel.ExerciseGroup> ToClientModel(this IEnumerable<WebModel.ExerciseGroup> ExerciseGroups)
        {
            return ExerciseGroups.Select(x => x.ToClientModel());
        }
        public static List<ClientModel.ExerciseGroup> ToClientModel(this List<WebModel.ExerciseGroup> ExerciseGroups)
        {
            return ExerciseGroups.Select(x => x.ToClientModel()).ToList();
        }
    }
}
