using System.Collections.Generic;
using System.Data;

namespace AppHelper
{
    /// <summary>
    /// 数据库操作接口
    /// </summary>
    public interface IDataBase
    {
        DataTable ExecSql(string sqlstr);
        DataTable ExecSql(string sqlstr, bool SelectBox);
        string OneExecSql(string sqlstr);
        bool NoExecSqlList(List<string> sql);
    }
}
