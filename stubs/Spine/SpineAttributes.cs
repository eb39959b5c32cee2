// Stand-in for Spine-Unity's inspector attributes that mark a string field as naming a Spine event, slot or attachment.
using System;

namespace Spine.Unity
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SpineEvent : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpineSlot : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpineAttachment : Attribute
    {
    }
}
