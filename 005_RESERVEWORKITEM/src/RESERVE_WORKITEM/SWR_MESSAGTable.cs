/*
 * Holds SWR_MESSAG rows in a SAPTable: GetElementType and CreateNewRow name and build the row
 * type, and the typed members forward to the base List, casting on read.
 */
namespace RESERVE_WORKITEM
{
    using System;
    using SAP.Connector;
    
    
    [System.SerializableAttribute()]
    public class SWR_MESSAGTable : SAPTable
    {
        
        public override System.Type GetElementType()
        {
            return typeof(SWR_MESSAG);
        }
        
        public override object CreateNewRow()
        {
            return new SWR_MESSAG();
        }
        
        /// <summary>
        /// Reading casts the stored object, so anything else put into List through the base class
        /// throws InvalidCastException here.
        /// </summary>
        public SWR_MESSAG this[int index]
        {
            get
            {
                return ((SWR_MESSAG)(List[index]));
            }
            set
            {
                List[index] = value;
            }
        }
        
        /// <summary>
        /// Gives back the position that List.Add reports.
        /// </summary>
        public int Add(SWR_MESSAG value)
        {
            return List.Add(value);
        }
        
        public void Insert(int index, SWR_MESSAG value)
        {
            List.Insert(index, value);
        }
        
        public int IndexOf(SWR_MESSAG value)
        {
            return List.IndexOf(value);
        }
        
        public bool Contains(SWR_MESSAG value)
        {
            return List.Contains(value);
        }
        
        public void Remove(SWR_MESSAG value)
        {
            List.Remove(value);
        }
        
        /// <summary>
        /// index is the starting position in array, not in the table.
        /// </summary>
        public void CopyTo(SWR_MESSAG[] array, int index)
        {
            List.CopyTo(array, index);
        }
    }
}
