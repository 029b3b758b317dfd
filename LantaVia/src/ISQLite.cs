/*
 * Platform contract supplying a SQLiteConnection and a device-information string array.
 */
using Microsoft.WindowsAzure.MobileServices;
using SQLite;

namespace LantaVia
{
    public interface ISQLite
    {
        SQLiteConnection GetConnection();

        string[] GetDeviceInfo();
    }
}
