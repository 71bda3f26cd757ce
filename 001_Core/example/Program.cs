/*
 * Calls the core mappers and the barbell calculation from the console: a web group is mapped to a
 * client model and back, a web score is mapped to a client model, then disc distributions are
 * printed for two target weights.
 */
using System;
using GymChallenge.Core.Calculations;
using GymChallenge.Core.Mappers;

var webGroup = new WebModel.Group { GroupId = 1, Name = "Monday lifters" };
var group = webGroup.ToClientModel();
Console.WriteLine($"Group: {group.GroupId} {group.Name} -> back to web model: {group.ToWebModel().GroupId}");

var webScore = new WebModel.Score { GroupId = 1, ProfileId = 2, ExerciseId = 3, Repetitions = 10, Weight = 60 };
var score = webScore.ToClientModel();
Console.WriteLine($"Score: {score.Repetitions} x {score.Weight} kg, {score.Duration} sec");

// Each pair is a disc count and a disc weight in kg.
var discs = new[] { Tuple.Create(2, 25d), Tuple.Create(2, 10d), Tuple.Create(4, 5d), Tuple.Create(4, 1.25d) };
foreach (var required in new[] { 100d, 82.5d })
{
    Console.Write($"{required} kg on a 20 kg bar, each side:");
    foreach (var (count, weight) in BarbellWeight.GetWheelDistribution(discs, 20, required))
    {
        Console.Write($" {count} x {weight} kg;");
    }
    Console.WriteLine();
}
