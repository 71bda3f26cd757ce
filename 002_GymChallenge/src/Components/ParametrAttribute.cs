/*
 * Declares an empty custom attribute that has no members or usage restrictions.
 */
namespace GymChallenge.Components
{
    using System;

    internal class ParametrAttribute : Attribute
    {
    }
}
