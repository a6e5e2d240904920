using System.Collections.Generic;

namespace IXRIRIX.Presentation.Misc
{
    /// <summary>The items of one group of a list, its title, and whether it is expanded.</summary>
    public class GroupState<T> : List<T>
    {
        public GroupState(string groupName, string title, IEnumerable<T> items)
            : base(items)
        {
            this.Title = title;
        }

        public string Title { get; }

        public bool IsExpanded { get; set; } = true;
    }
}
