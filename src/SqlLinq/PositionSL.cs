/*
 * Stores and removes the position rows that link an order to its items, through a LINQ to SQL data
 * context opened for each call. Both methods reset Message to null, collect validation texts, and
 * set a formatted message when they catch an SqlException.
 */
using ValdaTia.Model;
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Data;

namespace ValdaTia.SqlLinq
{
    public class PositionSL
    {
        #region[Properties]
        private string message;
        public string Message
        {
            get { return message; }
            private set { message = value; }
        }
        #endregion

        #region[CRUD]
        /// <summary>
        /// Adds one position per item in itemCollect, each holding the given order ID, the item's
        /// Id and the current time. An empty collection adds nothing and leaves Message null.
        /// </summary>
        public void InsertCollect(int idOrder, ObservableCollection<Item> itemCollect)
        {
            using (DataClassesDataContext valdaTia = new DataClassesDataContext())
            {
                Message = null;
                if (valdaTia == null) Message = "No database connection ! ";
                if (idOrder < 0) Message += "Not a valid Order ID ! ";
                if (itemCollect == null) Message += "Not a valid Item Collection ! ";
                if (Message != null) return;

                try
                {
                    foreach (Item item in itemCollect)
                    {
                        valdaTia.PositionTbl.InsertOnSubmit(new PositionTbl
                        {
                            IdOrder = idOrder,
                            IdItem = item.Id,
                            DT = DateTime.Now
                        });
                        // SubmitChanges runs once per item. If one insert fails, the positions
                        // submitted before it stay stored, while the message reports the whole set
                        // as not inserted.
                        valdaTia.SubmitChanges();
                    }
                    return;
                }
                catch (System.Data.SqlClient.SqlException) { }
                Message = string.Format("Positions with Order ID{0:D3} cannot be inserted !", idOrder);
            }
        }

        /// <summary>
        /// Deletes every position of the given order. An order with no positions deletes nothing
        /// and still counts as success.
        /// </summary>
        public void DeleteCollect(int idOrder)
        {
            using (DataClassesDataContext valdaTia = new DataClassesDataContext())
            {
                Message = null;
                if (valdaTia == null) Message = "No database connection ! ";
                if (idOrder < 0) Message += "Not a valid Order ID ! ";
                if (Message != null) return;

                try
                {
                    IQueryable<PositionTbl> positionTblCollectOrder = valdaTia.PositionTbl.Where(positionTbl => idOrder == positionTbl.IdOrder);
                    if (positionTblCollectOrder != null)
                    {
                        // DeleteAllOnSubmit enumerates the query and loads the matching rows, so
                        // each can be marked for deletion before SubmitChanges.
                        valdaTia.PositionTbl.DeleteAllOnSubmit(positionTblCollectOrder);
                        valdaTia.SubmitChanges();
                        return;
                    }
                }
                catch (System.Data.SqlClient.SqlException) { }
                Message = string.Format("Positions with Order ID{0:D3} cannot be deleted.\nMaybe the positions are just used !", idOrder);
            }
        }
        #endregion
    }
}
