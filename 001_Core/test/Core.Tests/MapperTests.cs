/*
 * Checks the extension methods that copy models between the ClientModel and WebModel namespaces.
 * Round trips for lists, single items and queryables keep every field, and unset web values come
 * back as zero.
 */
using System.Collections.Generic;
using System.Linq;
using GymChallenge.Core.Mappers;
using Xunit;

namespace Core.Tests
{
    public class MapperTests
    {
        [Fact]
        public void ModelsMapBothWaysAndListsKeepTheirItems()
        {
            var groups = new List<ClientModel.Group> { new() { GroupId = 1, Name = "A" }, new() { GroupId = 2, Name = "B" } };
            // A round trip through the web model must keep both items in their order, with ids and
            // names intact.
            var back = groups.ToWebModel().ToClientModel();
            Assert.Equal(new[] { (1, "A"), (2, "B") }, back.Select(g => (g.GroupId, g.Name)));

            var exerciseGroup = new ClientModel.ExerciseGroup { ExerciseGroupId = 3, GroupId = 1, ExerciseId = 4, CalcTypeId = 2, Duration = 30, ProcentageWeight = 75 };
            var eg = exerciseGroup.ToWebModel().ToClientModel();
            Assert.Equal((3, 1, 4, 2, 30d, 75d), (eg.ExerciseGroupId, eg.GroupId, eg.ExerciseId, eg.CalcTypeId, eg.Duration, eg.ProcentageWeight));

            // Profile groups go through the queryable overload, and Single() also proves that the
            // list keeps exactly one item.
            var profileGroups = new[] { new ClientModel.ProfileGroup { ProfileGroupId = 5, GroupId = 1, ProfileId = 2, Age = 30, Weight = 80, Height = 180 } }.AsQueryable();
            var pg = profileGroups.ToWebModel().ToClientModel().Single();
            Assert.Equal((5, 1, 2, 30, 80d, 180d), (pg.ProfileGroupId, pg.GroupId, pg.ProfileId, pg.Age, pg.Weight, pg.Height));

            // ScoreId is left unset here, so only the other eight fields are compared.
            var score = new WebModel.Score { GroupId = 1, ProfileId = 2, ProfileGroupId = 5, ExerciseId = 4, ExerciseGroupId = 3, Repetitions = 10, Weight = 60, Duration = 45 }.ToClientModel();
            Assert.Equal((1, 2, 5, 4, 3, 10, 60d, 45d), (score.GroupId, score.ProfileId, score.ProfileGroupId, score.ExerciseId, score.ExerciseGroupId, score.Repetitions, score.Weight, score.Duration));
        }

        [Fact]
        public void NullIdsAndValuesMapToTheirDefaults()
        {
            Assert.Equal(0, new WebModel.Group { Name = "A" }.ToClientModel().GroupId);
            Assert.Equal(0, new WebModel.Profile { Name = "P" }.ToClientModel().ProfileId);
            Assert.Equal(0, new WebModel.Exercise { Name = "E" }.ToClientModel().ExerciseId);

            // Only GroupId is set, so the repetitions, weight and duration left empty on the web
            // score become 0.
            var score = new WebModel.Score { GroupId = 1 }.ToClientModel();
            Assert.Equal((0, 0d, 0d), (score.Repetitions, score.Weight, score.Duration));
        }
    }
}
