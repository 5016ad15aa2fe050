/*
 * Keeps SWR_MSTRUC rows in a SAPTable: the two overrides identify and create the row type, and the
 * typed indexer and list methods only forward to the base List.
 */
namespace RESERVE_WORKITEM
{
    using System;
    using SAP.Connector;
    
    
    [System.SerializableAttribute()]
    public class SWR_MSTRUCTable : SAPTable
    {
        
        public override System.Type GetElementType()
        {
            return typeof(SWR_MSTRUC);
        }
        
        public override object CreateNewRow()
        {
            return new SWR_MSTRUC();
        }
        
        /// <summary>
        /// The getter casts, so a stored object of another type throws InvalidCastException on
        /// read.
        /// </summary>
        public SWR_MSTRUC this[int index]
        {
            get
            {
                return ((SWR_MSTRUC)(List[index]));
            }
            set
            {
                List[index] = value;
            }
        }
        
        /// <summary>
        /// Returns the index that List.Add gives the new row.
        /// </summary>
        public int Add(SWR_MSTRUC value)
        {
            return List.Add(value);
        }
        
        public void Insert(int index, SWR_MSTRUC value)
        {
            List.Insert(index, value);
        }
        
        public int IndexOf(SWR_MSTRUC value)
        {
            return List.IndexOf(value);
        }
        
        public bool Contains(SWR_MSTRUC value)
        {
            return List.Contains(value);
        }
        
        public void Remove(SWR_MSTRUC value)
        {
            List.Remove(value);
        }
        
        /// <summary>
        /// index counts positions in the target array, where copying starts.
        /// </summary>
        public void CopyTo(SWR_MSTRUC[] array, int index)
        {
            List.CopyTo(array, index);
        }
    }
}
