using System;
using System.Data.SqlClient;
using System.Data.Linq.SqlClient;

using ValdaTia.Model;

namespace ValdaTia.SqlLinq  //ValdaTia/SQL/LINQ
{
    /// <summary>
    /// Holds only a Message with a private setter; nothing in this class sets it.
    /// </summary>
    public class EconomySL
    {

        // Properties
        private String message;
        public String Message { get { return message; } private set { message = value; } }




    }
}
