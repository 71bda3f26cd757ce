/*
 * Turns a score submitted through the web model into a client-model score, in one direction only.
 */
using System.Collections.Generic;

namespace GymChallenge.Core.Mappers
{
    public static class Score
    {
        /// <summary>
        /// Ids are copied as they are, while a missing repetition count, weight or duration becomes
        /// its type's default, which is zero for numbers.
        /// </summary>
        public static ClientModel.Score ToClientModel(this WebModel.Score score)
        {
            return new ClientModel.Score()
            {
                GroupId = score.GroupId,
                ProfileId = score.ProfileId,
                ProfileGroupId = score.ProfileGroupId,
                ExerciseId = score.ExerciseId,
                ExerciseGroupId = score.ExerciseGroupId,
                Repetitions = score.Repetitions.GetValueOrDefault(),
                Weight = score.Weight.GetValueOrDefault(),
                Duration = score.Duration.GetValueOrDefault()
            };
        }
    }
}
