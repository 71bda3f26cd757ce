/*
 * Converts exercises in both directions between the client model and the web model, which carry
 * the same id and name. The IQueryable, IEnumerable and List overloads all map each element
 * through the single-item methods. A List argument picks the List overload and gets a new, filled
 * list, while the others stay deferred until enumerated.
 */
using System.Collections.Generic;
using System.Linq;

namespace GymChallenge.Core.Mappers
{
    public static class Exercise
    {
        public static WebModel.Exercise ToWebModel(this ClientModel.Exercise Exercise)
        {
            return new WebModel.Exercise
            {
                ExerciseId = Exercise.ExerciseId,
                Name = Exercise.Name
            };
        }
        /// <summary>
        /// Builds a projection over the query without running it.
        /// </summary>
        public static IQueryable<WebModel.Exercise> ToWebModel(this IQueryable<ClientModel.Exercise> Exercises)
        {
            return Exercises.Select(x => x.ToWebModel());
        }
        public static IEnumerable<WebModel.Exercise> ToWebModel(this IEnumerable<ClientModel.Exercise> Exercises)
        {
            return Exercises.Select(x => x.ToWebModel());
        }
        /// <summary>
        /// Enumerates the source at once, so later changes to the input list do not show in the
        /// result.
        /// </summary>
        public static List<WebModel.Exercise> ToWebModel(this List<ClientModel.Exercise> Exercises)
        {
            return Exercises.Select(x => x.ToWebModel()).ToList();
        }
        /// <summary>
        /// A web exercise with no id becomes id 0, so a new exercise reaches the client model
        /// without a null.
        /// </summary>
        public static ClientModel.Exercise ToClientModel(this WebModel.Exercise Exercise)
        {
            return new ClientModel.Exercise
            {
                ExerciseId = Exercise.ExerciseId.GetValueOrDefault(),
                Name = Exercise.Name
            };
        }
        public static IQueryable<ClientModel.Exercise> ToClientModel(this IQueryable<WebModel.Exercise> Exercises)
        {
            return Exercises.Select(x => x.ToClientModel());
        }
        public static IEnumerable<ClientModel.Exercise> ToClientModel(this IEnumerable<WebModel.Exercise> Exercises)
        {
            return Exercises.Select(x => x.ToClientModel());
        }
        public static List<ClientModel.Exercise> ToClientModel(this List<WebModel.Exercise> Exercises)
        {
            return Exercises.Select(x => x.ToClientModel()).ToList();
        }
    }
}
