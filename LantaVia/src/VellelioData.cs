/*
 * Wraps one SQLite connection, obtained from the platform through DependencyService, with generic
 * read, save and delete calls for row types that expose an integer ItemID. One static lock is
 * shared by all instances, so locked reads and writes never run on the database at the same time.
 * Table creation runs outside that lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Xamarin.Forms;

namespace LantaVia
{
    public class VellelioData
    {
        SQLiteConnection database;
        static object locker = new object();

        public VellelioData()
        {
            try
            {
                // If the platform connection can't be obtained, the error is swallowed, database
                // stays null, and later calls throw a NullReferenceException.
                database = DependencyService.Get<ISQLite>().GetConnection();
            }
            catch (Exception ex)
            {
            }
        }

        public void CreateTables<T>()
        {
            database.CreateTable<T>();
        }

        public IEnumerable<T> GetItems<T>() where T : LantaVia.IBusinessBase, new()
        {
            lock (locker)
            {
                // ToList runs the query inside the lock; returning the lazy table query would read
                // it only after the lock is released.
                return (from i in database.Table<T>() select i).ToList();
            }
        }

        public IEnumerable<T> GetItemsNotDone<T>() where T : LantaVia.IBusinessBase, new()
        {
            lock (locker)
            {
                return (database.Query<T>("SELECT * FROM [TodoItem] WHERE [Done] = 0"));
            }
        }

        public T GetItem<T>(int id) where T : LantaVia.IBusinessBase, new()
        {
            lock (locker)
            {
                return database.Table<T>().FirstOrDefault(x => x.ItemID == id);
            }
        }

        public List<T> GetMyAgendaItem<T>(string sessionId) where T : LantaVia.IBusinessBase, new()
        {
            lock (locker)
            {
                // The session id is passed as a ? parameter rather than joined into the SQL text.
                return (database.Query<T>("SELECT * FROM [MyAgenda] WHERE SessionId = ?", sessionId));
            }
        }

        public List<T> GetSessionFeedback<T>(string sessionId) where T : LantaVia.IBusinessBase, new()
        {
            lock (locker)
            {
                return (database.Query<T>("SELECT * FROM [SessionFeedback] WHERE SessionId = ?", sessionId));
            }
        }

        public T GetItem<T>() where T : LantaVia.IBusinessBase, new()
        {
            lock (locker)
            {
                return database.Table<T>().FirstOrDefault();
            }
        }

        public int SaveItem<T>(T item) where T : LantaVia.IBusinessBase, new()
        {
            lock (locker)
            {
                // An ItemID of zero marks a new row. Any other value updates the existing row and
                // returns that ID, while Insert returns the number of rows added, not the new ID.
                if (item.ItemID != 0)
                {
                    database.Update(item);
                    return item.ItemID;
                }
                else
                {
                    return database.Insert(item);
                }
            }
        }

        public int DeleteItem<T>(int id) where T : LantaVia.IBusinessBase, new()
        {
            lock (locker)
            {
                return database.Delete<T>(id);
            }
        }
    }
}
