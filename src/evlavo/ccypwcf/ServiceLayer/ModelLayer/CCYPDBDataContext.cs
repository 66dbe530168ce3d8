/*
 * Maps the listing database onto LINQ to SQL entities and exposes a context over them. Each read
 * of CCYPDBM.db builds a new context and a new connection from the CCYPDB connection string, so
 * objects tracked through one read are not seen by another. A branch reaches its listing through
 * the ListID association.
 */
using System.Configuration;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace ServiceLayer.ModelLayer
{
    public class CCYPDBDataContext : DataContext
    {
        public CCYPDBDataContext(IDbConnection connection) : base(connection) { }
        /// <summary>
        /// No CCYP table property is declared here, so CCYP rows are reached through the
        /// CCYPBranch.CCYP association.
        /// </summary>
        public Table<Category> Categories { get { return GetTable<Category>(); } }
        public Table<CIND> CINDs { get { return GetTable<CIND>(); } }
        public Table<CCYPIndex> CCYPIndexes { get { return GetTable<CCYPIndex>(); } }
        public Table<CCYPBranch> CCYPBranches { get { return GetTable<CCYPBranch>(); } }
        public Table<ZenmemexRegion> ZenmemexRegions { get { return GetTable<ZenmemexRegion>(); } }
    }

    public static class CCYPDBM
    {
        /// <summary>
        /// A missing CCYPDB entry makes the indexer return null, and reading ConnectionString from
        /// it then throws NullReferenceException.
        /// </summary>
        public static CCYPDBDataContext db { get { return new CCYPDBDataContext(new SqlServerStandIn(ConfigurationManager.ConnectionStrings["CCYPDB"].ConnectionString)); } }
    }

    [Table]
    public class Category
    {
        [Column(IsPrimaryKey = true)] public int CategoryID;
        [Column] public string CN;
    }

    [Table]
    public class CIND
    {
        [Column(IsPrimaryKey = true)] public string IndexCode;
        [Column] public int CategoryID;
        [Column] public string CN3;
    }

    [Table]
    public class CCYPIndex
    {
        [Column(IsPrimaryKey = true)] public string IndexCode;
        /// <summary>
        /// The two-column key lets one listing sit under many index codes and one code hold many
        /// listings.
        /// </summary>
        [Column(IsPrimaryKey = true)] public int ListID;
    }

    [Table]
    public class CCYP
    {
        [Column(IsPrimaryKey = true)] public int ListID;
        [Column] public string SimplifiedName, EnglishName, AboutUsTitle, AboutUsDesc, WebEmail, WebURL;
    }

    [Table]
    public class CCYPBranch
    {
        [Column(IsPrimaryKey = true)] public int BranchID;
        [Column] public int? ListID;
        [Column] public string Street, City, State, ZipCode, Phone, Fax, OpenHour;
        [Column] public double? Latitude, Longitude;
        /// <summary>
        /// The Storage name on the association below must match this field's name.
        /// </summary>
        private EntityRef<CCYP> _CCYP;
        [Association(Storage = "_CCYP", ThisKey = "ListID", OtherKey = "ListID")]
        public CCYP CCYP { get { return _CCYP.Entity; } set { _CCYP.Entity = value; } }
    }

    [Table]
    public class ZenmemexRegion
    {
        [Column(IsPrimaryKey = true)] public string Name;
        [Column] public double? Latitude, Longitude;
    }
}
