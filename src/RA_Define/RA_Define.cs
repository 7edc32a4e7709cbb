using System;

namespace SolvoRio.RA_Define
{
    public class Default
    {
        /// <summary>
        /// The date that stands for "no date"; it fits SQL Server's datetime.
        /// </summary>
        public static readonly DateTime DateValue = new DateTime(1900, 1, 1);
    }

    /// <summary>
    /// A query and the dataset table that its rows go to.
    /// </summary>
    public class SQL_Statement
    {
        public string Table_Name;
        public string SQL_String;
    }

    public class Return_Value
    {
        /// <summary>
        /// The name of the "CODE - DESCRIPTION" display column of the code lookups.
        /// </summary>
        public const string CodeAndDescription = "Code_Description";

        public class SQL_String : SQL_Statement
        {
        }
    }
}
