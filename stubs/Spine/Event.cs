// Stand-in for the Spine runtime's Event and EventData: a named event keyed in an animation.
namespace Spine
{
    public class Event
    {
        public Event(EventData data)
        {
            Data = data;
        }

        public EventData Data { get; }
    }

    public class EventData
    {
        public EventData(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
