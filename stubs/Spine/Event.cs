// Stand-in for the Spine runtime's Event and EventData: a named event keyed in an animation.
namespace Spine
{
    public class Event
    {
        public EventData Data;
    }

    public class EventData
    {
        public string Name;
    }
}
