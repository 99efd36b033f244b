/*
 * Describes a table's columns as four parallel lists in which index i of each list refers to the
 * same column. Count reads only ColName, so entries must be added to all four lists together.
 */
namespace TalveLio.Common.DaoAdapter
{
    using TalveLio.Common.DaoColType;
    using System.Collections.Generic;

    public class TableStruct
    {
        public int Count =>
            this.ColName.Count;

        public void Clear()
        {
            this.ColName.Clear();
            this.ColType.Clear();
            this.ColLen.Clear();
            this.ColOrgType.Clear();
        }

        public List<string> ColName = new List<string>();
        public List<ColType> ColType = new List<ColType>();
        public List<int> ColLen = new List<int>();
        public List<string> ColOrgType = new List<string>();
    }
}
