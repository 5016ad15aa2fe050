using SAP.Middleware.Connector;

namespace BLayerCommon
{
    /// <summary>
    /// Read access to one SAP structure or table row by field name in any letter case. With no
    /// structure every field reads as empty.
    /// </summary>
    public class CommonRfcStructure
    {
        readonly IRfcStructure structure;

        public CommonRfcStructure(IRfcStructure structure)
        {
            this.structure = structure;
        }

        public string GetString(string field)
        {
            return structure == null ? string.Empty : structure.GetString(field.ToUpperInvariant());
        }

        public decimal GetDecimal(string field)
        {
            return structure == null ? 0m : structure.GetDecimal(field.ToUpperInvariant());
        }
    }
}
