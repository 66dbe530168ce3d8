/*
 * Serves a directory lookup: pages index entries of a category, lists the branches tied to an
 * index code, returns one branch's details, searches branch names and resolves bookmark or history
 * id lists. Every query goes through the shared CCYPDBM.db data context. Coordinates arrive as
 * strings, and each title list gets a per-branch distance from GetDistance. Search can swap the
 * caller's position for the stored coordinates of a named region through changeParameter.
 */
using System;
using System.Linq;
using ServiceLayer.ModelLayer;


namespace CCYPWcfService
{
    public class GetFirstMenu : IGetFirstMenu
    {

        /// <summary>
        /// Returns one page of 20 CINDs rows for the category, with pageCount counted from 1: page
        /// 1 skips 0 rows and page 3 skips 40. Each entry's ListCount comes from
        /// GetSecondListCount, which queries the database once more per row.
        /// </summary>
        public System.Collections.Generic.List<SecondList> GetSecondMenuList(string id, string pageCount)
        {
            int pageCountint = Convert.ToInt32(pageCount);
            var query = CCYPDBM.db.CINDs.Where(x => x.CategoryID == Convert.ToInt32(id)).Skip((pageCountint - 1) * 20).Take(20).Select(x => new SecondList
            {
                IndexCode = x.IndexCode,
                CN = x.CN3,
                ListCount = GetSecondListCount(x.IndexCode)
            }).ToList();

            return query;
        }

        /// <summary>
        /// Gathers the ListIDs of the index rows with this code, then counts the branches whose
        /// ListID is among them. The branches are loaded before counting, and the result is zero
        /// when no index row matches.
        /// </summary>
        public int GetSecondListCount(string indexCode)
        {
            CCYPDBDataContext db = CCYPDBM.db;
            var ids = db.CCYPIndexes.Where(x => x.IndexCode == indexCode).Select(x => x.ListID).ToList();
            return db.CCYPBranches.Where(x => ids.Contains((int)x.ListID)).ToList().Count;
        }

        /// <summary>
        /// An id of "0" yields null. Any other value returns every category, since id is not
        /// otherwise used.
        /// </summary>
        public System.Collections.Generic.List<Category> GetList(string id)
        {
            if (id == "0")
            {
                return null;
            }

            var query = CCYPDBM.db.Categories.ToList();
            return query;
        }

        /// <summary>
        /// Maps each branch linked to the index code to a title with its distance from the caller,
        /// then sorts nearest first after loading. GetDistance takes latitude before longitude, the
        /// reverse of this method's parameters.
        /// </summary>
        public System.Collections.Generic.List<CCYPTitle> GetThirdMenuList(string id, string longitudeString, string latitudeString)
        {
            CCYPDBDataContext db = CCYPDBM.db;
            var ids = db.CCYPIndexes.Where(x => x.IndexCode == id).Select(x => x.ListID).ToList();
            var result = CCYPDBM.db.CCYPBranches.Where(x => ids.Contains(Convert.ToInt32(x.ListID))).Select(x => new CCYPTitle
            {
                CID = x.BranchID,
                CityName = x.City,
                CName = x.CCYP.SimplifiedName,
                EName = x.CCYP.EnglishName,
                PhoneNumber = x.Phone,
                StreetName = x.Street,
                Distance = GetDistance(latitudeString, longitudeString, x.Latitude, x.Longitude)
            }).ToList();
            var query = result.OrderBy(x => x.Distance).ToList();

            return query;
        }

        public double GetDistance(string curLat, string curLong, double? itemLat, double? itemLong)
        {
            double radlat1 = Math.PI * Convert.ToDouble(curLat) / 180;
            double radlat2 = Math.PI * Convert.ToDouble(itemLat) / 180;
            double theta = Convert.ToDouble(curLong) - Convert.ToDouble(itemLong);
            double radtheta = Math.PI * theta / 180;

            double dist = Math.Sin(radlat1) * Math.Sin(radlat2) + Math.Cos(radlat1) * Math.Cos(radlat2) * Math.Cos(radtheta);
            // Rounding can push the cosine slightly past ±1, where Math.Acos would return NaN.
            dist = Math.Min(1.0, Math.Max(-1.0, dist));
            dist = Math.Acos(dist);
            dist = dist * 180 / Math.PI;
            // Arc degrees times 60 give nautical miles and times 1.1515 statute miles, so one
            // degree of arc becomes about 69.09.
            dist = dist * 60 * 1.1515;

            return dist;
        }

        public System.Collections.Generic.List<CCYPDetail> GetDetailList(string id)
        {
            CCYPDBDataContext db = CCYPDBM.db;
            var res = db.CCYPBranches.Where(x => x.BranchID == Convert.ToInt32(id)).FirstOrDefault();
            var resd = new CCYPDetail
            {
                AboutUsDesc = res.CCYP.AboutUsDesc,
                AboutUsTitle = res.CCYP.AboutUsTitle,
                BranchID = res.BranchID,
                ChineseName = res.CCYP.SimplifiedName,
                EnglishName = res.CCYP.EnglishName,
                City = res.City,
                Email = res.CCYP.WebEmail,
                Fax = res.Fax,
                Latitude = res.Latitude.ToString(),
                Longitude = res .Longitude.ToString(),
                OpenHour = res.OpenHour,
                Phone = res.Phone,
                State = res.State,
                WebSite = res.CCYP.WebURL,
                ZipCode = res.ZipCode,
                Street = res.Street,
            };
            // The single detail is wrapped in a list to match the list return type.
            var query = new System.Collections.Generic.List<CCYPDetail>();
            query.Add(resd);
            return query;
        }

        public System.Collections.Generic.List<CCYPTitle> GetSearchResult(string text, string city, string longitudeString, string latitudeString)
        {
            string queryLongitudeString = longitudeString;
            string queryLatitudeString = latitudeString;
            // The || short-circuits: "Current Location" keeps the caller's coordinates as the
            // query point, otherwise changeParameter must find the city. An unknown city returns
            // null.
            if (city == "Current Location" || changeParameter(city, ref queryLongitudeString, ref queryLatitudeString))
            {
                // Distance is measured from the caller, while QueryDistance is measured from the
                // query point and drives the ordering.
                var res = CCYPDBM.db.CCYPBranches.Where(x => x.CCYP.SimplifiedName.Contains(text)).Select(x => new CCYPTitle
                {
                    CID = x.BranchID,
                    CityName = x.City,
                    CName = x.CCYP.SimplifiedName,
                    EName = x.CCYP.EnglishName,
                    PhoneNumber = x.Phone,
                    StreetName = x.Street,
                    Distance = GetDistance(latitudeString, longitudeString, x.Latitude, x.Longitude),
                    QueryDistance = GetDistance(queryLatitudeString, queryLongitudeString, x.Latitude, x.Longitude)
                }).ToList();
                var query = res.OrderBy(x => x.QueryDistance).ToList();

                return query;
            }
            return null;
        }

        /// <summary>
        /// Matches a region by exact name and copies the first match's coordinates into the ref
        /// arguments. When none match, they are left unchanged and false is returned.
        /// </summary>
        public bool changeParameter(string city, ref string queryLongitudeString, ref string queryLatitudeString)
        {
            var query = CCYPDBM.db.ZenmemexRegions.Where(x => x.Name == city).ToList();
            if (query.Count > 0)
            {
                queryLongitudeString = query[0].Longitude.ToString();
                queryLatitudeString = query[0].Latitude.ToString();
                return true;
            }
            return false;
        }

        public System.Collections.Generic.List<CCYPTitle> GetBookmarks(string ids, string longitudeString, string latitudeString)
        {
            // Ids are comma separated, as in "5,12", and are compared with BranchID as text, so
            // "5, 12" would not match 12. Ids with no branch are dropped.
            string[] id = ids.Split(',');
            var query = CCYPDBM.db.CCYPBranches.Where(x => id.Contains(x.BranchID.ToString())).Select(x => new CCYPTitle
            {
                CID = x.BranchID,
                CityName = x.City,
                CName = x.CCYP.SimplifiedName,
                EName = x.CCYP.EnglishName,
                PhoneNumber = x.Phone,
                StreetName = x.Street,
                Distance = GetDistance(latitudeString, longitudeString, x.Latitude, x.Longitude)
            }).ToList();
            var res = query.OrderBy(x => x.Distance).ToList();

            return res;
        }
        /// <summary>
        /// Builds the same titles as GetBookmarks, but in the order the ids were given.
        /// </summary>
        public System.Collections.Generic.List<CCYPTitle> GetHistorys(string ids, string longitudeString, string latitudeString)
        {
            System.Collections.Generic.List<CCYPTitle> resultList = new System.Collections.Generic.List<CCYPTitle>();
            string[] id = ids.Split(',');
            var query = CCYPDBM.db.CCYPBranches.Where(x => id.Contains(x.BranchID.ToString())).Select(x => new CCYPTitle
            {
                CID = x.BranchID,
                CityName = x.City,
                CName = x.CCYP.SimplifiedName,
                EName = x.CCYP.EnglishName,
                PhoneNumber = x.Phone,
                StreetName = x.Street,
                Distance = GetDistance(latitudeString, longitudeString, x.Latitude, x.Longitude)
            }).ToList();
            foreach (var item in id)
            {
                // An id with no branch adds a null entry, a repeated id adds its branch twice, and
                // a non-numeric id makes Convert.ToInt32 throw.
                resultList.Add(query.Find(x => x.CID == Convert.ToInt32(item)));
            }
            return resultList;
        }
    }
}
