using System.Collections.Generic;
using System.Drawing;

namespace BelveNex.Plugins.Dissection.Shelob.Cores.Selenium.Utils
{
    public class PointComparer : IComparer<Point>
    {
        /// <summary>
        /// Sorts top-to-bottom, then left-to-right within the same row, so (5,1) comes before
        /// (0,2).
        /// </summary>
        public int Compare(Point first, Point second)
        {
            if (first.Y != second.Y)
                return first.Y - second.Y;
            return first.X - second.X;
        }
    }

    public class BrowserTabDetails
    {
        public string TabId { get; set; }
        public string Title { get; set; }
        public string URL { get; set; }
        public string Domain { get; set; }
    }
}
