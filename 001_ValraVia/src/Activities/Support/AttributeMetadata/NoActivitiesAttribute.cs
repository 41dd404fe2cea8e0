using System;

namespace ValraVia.Activities.Support.AttributeMetadata
{
    /// <summary>
    /// Marks a hook property that holds injected context, not an activity to run.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NoActivitiesAttribute : Attribute
    {
    }
}
