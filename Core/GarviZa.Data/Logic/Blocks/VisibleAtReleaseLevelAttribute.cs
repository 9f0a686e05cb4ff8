/*
 * Attribute that tags a class with a PreReleaseType, held read-only.
 */
using System;
using Protos.GarviZa;

namespace GarviZa.Data.Logic.Blocks
{
    public class VisibleAtReleaseLevelAttribute : Attribute
    {
        public VisibleAtReleaseLevelAttribute(PreReleaseType preReleaseType)
        {
            PreReleaseType = preReleaseType;
        }

        public PreReleaseType PreReleaseType { get; }
    }
}
