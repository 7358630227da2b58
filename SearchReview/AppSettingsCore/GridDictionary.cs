/*
 * Keeps one GridInfo per grid name. Set removes any entry with that name and appends the new one
 * last, and Get returns null when none matches.
 */
using System.Collections.Generic;
using System.Linq;

namespace SearchReview.AppSettingsCore
{
    public class GridDictionary
    {
        public List<GridInfo> GridInfo { get; set; } = new List<GridInfo>();

        public GridInfo Get(string gridName) =>
            GridInfo.Where(kvp => kvp.Name == gridName).SingleOrDefault();

        public void Set(GridInfo gridInfo)
        {
            GridInfo.RemoveAll(xs => xs.Name == gridInfo.Name);
            GridInfo.Add(gridInfo);
        }
    }
}
