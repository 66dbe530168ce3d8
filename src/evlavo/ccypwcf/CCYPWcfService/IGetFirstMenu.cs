/*
 * Declares the service's REST contract: every operation is an HTTP GET whose URI template segments
 * bind by name to string parameters, and whose list result is serialized as JSON. Numbers,
 * coordinates and id lists therefore arrive as text.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using ServiceLayer.ModelLayer;

namespace CCYPWcfService
{
    [ServiceContract]
    public interface IGetFirstMenu
    {
        [OperationContract]
        [WebGet(UriTemplate = "GetList/{id}", ResponseFormat = WebMessageFormat.Json)]
        List<Category> GetList(string id);

        /// <summary>
        /// pageCount is a path segment, so it comes in as a string and must be present in the URI.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetSecondMenuList/{id}/{pageCount}", ResponseFormat = WebMessageFormat.Json)]
        List<SecondList> GetSecondMenuList(string id, string pageCount);

        /// <summary>
        /// Longitude comes before latitude in the path, here and in the later location-aware
        /// operations.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetThirdMenuList/{id}/{longitudeString}/{latitudeString}", ResponseFormat = WebMessageFormat.Json)]
        List<CCYPTitle> GetThirdMenuList(string id, string longitudeString, string latitudeString);

        [OperationContract]
        [WebGet(UriTemplate = "GetDetailList/{id}", ResponseFormat = WebMessageFormat.Json)]
        List<CCYPDetail> GetDetailList(string id);

        [OperationContract]
        [WebGet(UriTemplate = "GetSearchResult/{text}/{city}/{longitudeString}/{latitudeString}", ResponseFormat = WebMessageFormat.Json)]
        List<CCYPTitle> GetSearchResult(string text, string city, string longitudeString, string latitudeString);

        /// <summary>
        /// All ids travel in one segment; the tests send them comma-separated, as in 3,1,2.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetBookmarks/{ids}/{longitudeString}/{latitudeString}", ResponseFormat = WebMessageFormat.Json)]
        List<CCYPTitle> GetBookmarks(string ids, string longitudeString, string latitudeString);

        [OperationContract]
        [WebGet(UriTemplate = "GetHistorys/{ids}/{longitudeString}/{latitudeString}", ResponseFormat = WebMessageFormat.Json)]
        List<CCYPTitle> GetHistorys(string ids, string longitudeString, string latitudeString);
    }
}
