/*
 * Result shapes serialized as JSON by the service: CCYPTitle carries listing summaries with
 * distances, and CCYPDetail carries one branch's details with its coordinates as strings.
 */
namespace ServiceLayer.ModelLayer
{
    public class SecondList
    {
        public string IndexCode, CN;
        public int ListCount;
    }

    public class CCYPTitle
    {
        public int CID;
        public string CName, EName, CityName, StreetName, PhoneNumber;
        public double Distance, QueryDistance;
    }

    public class CCYPDetail
    {
        public int BranchID;
        public string ChineseName, EnglishName, AboutUsTitle, AboutUsDesc, Street, City, State, ZipCode, Phone, Fax, Email, WebSite, OpenHour, Latitude, Longitude;
    }
}
