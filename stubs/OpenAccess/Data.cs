// Stands in for Telerik OpenAccess ORM: Telerik.OpenAccess.Data.Common (OAParameter). OpenAccessContext
// binds these to MySqlConnector; a name with the Oracle prefix ':' is bound as '@name'.
using System.Data;
using System.Data.Common;

namespace Telerik.OpenAccess.Data.Common
{
    public partial class OAParameter : DbParameter
    {
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }
        public override void ResetDbType() { DbType = DbType.Object; }
    }
}
