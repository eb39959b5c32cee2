// Stand-in for the Spine runtime's Skeleton: keeps which attachment each slot shows and whether it is flipped.
using System.Collections.Generic;

namespace Spine
{
    public class Skeleton
    {
        readonly Dictionary<string, string> _Attachments = new Dictionary<string, string>();

        public bool FlipX { get; set; }

        public void SetAttachment(string slotName, string attachmentName)
        {
            _Attachments[slotName] = attachmentName;
        }
    }
}
