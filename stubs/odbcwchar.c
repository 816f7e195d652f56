/* Stand-in fix for this machine's ODBC driver (Debian's odbc-mariadb 3.1.15), not project code.
   For SQL_C_WCHAR, the driver's SQLGetData writes the whole value but reports a wrong length for
   some Hebrew letters, and the ODBC reader of Mono's System.Data trusts that length and cuts the
   text. This library stands in for libodbc.so.2 under Mono (scripts/setup.sh builds it and maps
   it in /etc/mono/config): every call goes on to unixODBC, and the length of a wide string that
   ends inside its buffer is taken from the string itself. */
#include <dlfcn.h>
#include <sql.h>
#include <sqlext.h>

typedef SQLRETURN (*GetDataFn)(SQLHSTMT, SQLUSMALLINT, SQLSMALLINT, SQLPOINTER, SQLLEN, SQLLEN *);

SQLRETURN SQL_API SQLGetData(SQLHSTMT hStmt, SQLUSMALLINT iCol, SQLSMALLINT iType, SQLPOINTER pBuf,
                             SQLLEN iBufLen, SQLLEN *piInd)
{
    static GetDataFn fnGetData;
    if (!fnGetData)
        fnGetData = (GetDataFn)dlsym(dlopen("libodbc.so.2", RTLD_NOW), "SQLGetData");

    SQLRETURN ret = fnGetData(hStmt, iCol, iType, pBuf, iBufLen, piInd);
    if (ret == SQL_SUCCESS && iType == SQL_C_WCHAR && pBuf && piInd && *piInd >= 0)
    {
        SQLWCHAR *pw = (SQLWCHAR *)pBuf;
        SQLLEN n = 0, max = iBufLen / (SQLLEN)sizeof(SQLWCHAR);
        while (n < max && pw[n])
            n++;
        if (n < max)
            *piInd = n * (SQLLEN)sizeof(SQLWCHAR);
    }
    return ret;
}
