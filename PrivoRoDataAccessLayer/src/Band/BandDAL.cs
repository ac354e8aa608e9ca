/*
 * Maps band stored procedures on an Entity Framework context into view models, each wrapped in a
 * CommonServiceResponse. Every public method logs its entry, then calls one procedure through the
 * context field created in the constructor. It copies each returned row into a view model, turning
 * XML-valued string columns into nested lists, and sets Result to 1 with Result_value, or 0 with
 * Error_value. Paged methods pass ObjectParameter outputs for page size and total records and read
 * them only after the rows are enumerated. Write methods judge success from an id or result
 * output, or from the procedure's return value. Exceptions inside the try blocks are logged and
 * become error code 101.
 */
#region "Using"

using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using PrivoRo.DataAccessLayer.DataModel;
using PrivoRo.Models.Band;
using PrivoRo.Models.Common;
using PrivoRo.Models.Media;
using PrivoRo.Utilities;
using PrivoRo.Models.Rating;

#endregion

namespace PrivoRo.DataAccessLayer.Band
{
    /// <summary>
    /// Result is 1 on success and 0 on failure. The Error_value codes are 101 for a caught
    /// exception or a generic failure, 111 when a procedure call returned no result object, and 112
    /// when a single band was not found. For write calls with error outputs, the code is whatever
    /// the procedure put into its ErrorCode output. Callers should check Result before reading
    /// Result_value, because the failure branches never assign Result_value.
    /// </summary>
    public class BandDAL
    {
        #region "Declarations"
        /// <summary>
        /// This one context serves every procedure call made by this instance. It is created once
        /// in the constructor and kept for the instance's life, so all methods of one BandDAL share
        /// it.
        /// </summary>
        private PrivoRoEntities _dbContext;
        /// <summary>
        /// Static, so all BandDAL instances share one logger. Each public method writes an Info
        /// entry when it starts and an Error entry holding the exception when its catch block runs.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        #endregion
        #region "Constructor"
        /// <summary>
        /// Class constructor.
        /// </summary>
        public BandDAL()
        {
            // Because the context is built here, each new BandDAL gets its own context, and no
            // method can run before construction has finished.
            _dbContext = new PrivoRoEntities();
        }
        #endregion
        #region "Public Methods"
        /// <summary>
        /// Method to get category sub category list.
        /// <createdDate>10-31-2015</createdDate>
        /// <modifiedDate>10-31-2015</modifiedDate>
        /// </summary>
        /// <returns>CommonServiceResponse<List<BandCategoryViewModel>></returns>
        public CommonServiceResponse<List<BandCategoryViewModel>> GetBandCategorySubCategoryList()
        {
            logger.Info("Data Access Layer: GetBandCategorySubCategoryList function called.");
            // Result starts at its default value. Every path below sets it explicitly to 1 or 0.
            CommonServiceResponse<List<BandCategoryViewModel>> response = new CommonServiceResponse<List<BandCategoryViewModel>>();
            try
            {
                //Call SP to filter the list
                ObjectResult<USP_GetBandCategorySubCategoryList_Result> getCategoryResult = _dbContext.USP_GetBandCategorySubCategoryList();

                //Send the result back to service layer
                List<BandCategoryViewModel> categorylist = new List<BandCategoryViewModel>();
                // The null test separates a missing result object, which gets error 101 here, from
                // a result set with no rows. An empty row set still runs the loop zero times and
                // returns Result 1 with an empty list.
                if (getCategoryResult != null)
                {
                    // Enumerating the ObjectResult reads rows from the database as the loop runs.
                    // An ObjectResult can be enumerated only once, so each row is copied into a
                    // view model right here.
                    foreach (var item in getCategoryResult)
                    {
                        BandCategoryViewModel category = new BandCategoryViewModel();
                        category.CategoryId = item.CategoryId;
                        category.CategoryName = item.CategoryName;
                        category.IconURL = Convert.ToString(item.IconURL);
                        // Convert.ToInt32 turns a null TotalSubCategory into 0, e.g. a category
                        // row with no count gives 0. The value is taken from the procedure as
                        // given and is not recomputed from the deserialized list below.
                        category.TotalSubCategory = Convert.ToInt32(item.TotalSubCategory);
                        List<BandSubCategoryViewModel> subcategoryList = new List<BandSubCategoryViewModel>();
                        if (!string.IsNullOrEmpty(item.SubCategories))
                        {
                            // SubCategories holds the category's sub categories as an XML string,
                            // which GenericSerializer turns into a list of
                            // BandSubCategoryViewModel. A null or empty column keeps the empty
                            // list made just above, so the category still carries a list.
                            subcategoryList = GenericSerializer.XMLDeserializer<List<BandSubCategoryViewModel>>(Convert.ToString(item.SubCategories));

                        }
                        // The list is attached whether it came from XML or stayed empty.
                        category.SubCategories = subcategoryList;
                        categorylist.Add(category);
                    }
                    // Result 1 with the filled list, including when the procedure returned no
                    // rows.
                    response.Result = 1;
                    response.Result_value = new List<BandCategoryViewModel>();
                    response.Result_value = categorylist;
                }
                else
                {
                    // Reached only when the procedure call gave back null instead of a result set.
                    // It uses the same code 101 and text as the catch block, so the response alone
                    // does not show which of the two happened.
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = 101,
                        ErrorText = "Error in fetching category and sub category."
                    };
                }
            }
            catch (Exception expObj)
            {
                // An exception while calling the procedure, reading rows or deserializing XML
                // lands here. It is logged, and the categories already copied are not returned,
                // because the list is attached to the response only after the loop finishes.
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching category and sub category."
                };
                logger.Error(expObj);
            }
            return response;
        }

        /// <summary>
        /// Method to get All Sub Category list.
        /// <createdDate>10-27-2015</createdDate>
        /// <modifiedDate>10-27-2015</modifiedDate>
        /// </summary>
        /// <param name="_Request">_Request of type FilterSubCategoryList</param>
        /// <param name="UserId">UserId of type long</param>
        /// <returns>CommonServiceResponse<List<BandSubCategoryViewModel>></returns>
        public CommonServiceResponse<List<BandSubCategoryViewModel>> GetBandAllSubCategoryOfCategoryList(FilterSubCategoryList _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetBandAllSubCategoryOfCategoryList function called.");
            CommonServiceResponse<List<BandSubCategoryViewModel>> response = new CommonServiceResponse<List<BandSubCategoryViewModel>>();
            try
            {
                //Call SP to filter the list
                var subCategoryList_result = _dbContext.USP_GetBandCategoryAllSubCategory((int)_Request.CategoryId);

                //Send the result back to service layer
                List<BandSubCategoryViewModel> subCategoryList = new List<BandSubCategoryViewModel>();
                // UserId is accepted but not passed to the procedure, so the list depends only on
                // the category id. An empty row set still counts as success and yields an empty
                // list.
                if (subCategoryList_result != null)
                {
                    // Rows keep the order the procedure returned them in. No sorting or
                    // de-duplication happens here, so the caller sees exactly the procedure's
                    // rows.
                    foreach (var item in subCategoryList_result)
                    {
                        BandSubCategoryViewModel subCategory = new BandSubCategoryViewModel();
                        subCategory.CategoryId = item.CategoryId;
                        subCategory.SubCategoryId = item.SubCategoryId;
                        // Convert.ToString is applied to the name before it is stored on the view
                        // model.
                        subCategory.SubCategoryName = Convert.ToString(item.SubCategoryName);
                        subCategoryList.Add(subCategory);
                    }
                    // Result 1 even for zero rows, so a category with no sub categories comes back
                    // as an empty list rather than an error.
                    response.Result = 1;
                    response.Result_value = new List<BandSubCategoryViewModel>();
                    response.Result_value = subCategoryList;
                }
                else
                {
                    // The null-result branch and the catch block below both report code 101 with
                    // the same text.
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = 101,
                        ErrorText = "Error in getting sub category list."
                    };
                }
            }
            catch (Exception expObj)
            {
                // A failure part way through enumeration drops the rows already copied, since the
                // list is attached to the response only after the loop.
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in getting sub category list."
                };
                logger.Error(expObj);
            }
            return response;
        }

        /// <summary>
        /// Method to search band sub category List.
        /// <createdDate>10-27-2015</createdDate>
        /// <modifiedDate>10-27-2015</modifiedDate>
        /// </summary>
        /// <param name="_Request">_Request of type FilterSubCategoryList</param>
        /// <param name="UserId">UserId of type long</param>
        /// <returns>CommonServiceResponse<List<BandSubCategoryViewModel>></returns>
        public CommonServiceResponse<List<BandSubCategoryViewModel>> SearchBandSubCategoryList(FilterSubCategoryList _Request, long UserId)
        {
            logger.Info("Data Access Layer: SearchBandSubCategoryList function called.");
            CommonServiceResponse<List<BandSubCategoryViewModel>> response = new CommonServiceResponse<List<BandSubCategoryViewModel>>();
            try
            {
                //Call SP to filter the list
                var subCategoryList_result = _dbContext.USP_SearchBandSubCategory((int)_Request.CategoryId, _Request.SearchData);

                //Send the result back to service layer
                List<BandSubCategoryViewModel> subCategoryList = new List<BandSubCategoryViewModel>();
                // Same mapping as GetBandAllSubCategoryOfCategoryList, but the procedure also
                // receives SearchData as its search text. How that text is matched is decided
                // inside the procedure, and UserId is again not passed on.
                if (subCategoryList_result != null)
                {
                    // Only CategoryId, SubCategoryId and SubCategoryName are filled on each view
                    // model.
                    foreach (var item in subCategoryList_result)
                    {
                        BandSubCategoryViewModel subCategory = new BandSubCategoryViewModel();
                        subCategory.CategoryId = item.CategoryId;
                        subCategory.SubCategoryId = item.SubCategoryId;
                        subCategory.SubCategoryName = Convert.ToString(item.SubCategoryName);
                        subCategoryList.Add(subCategory);
                    }
                    // A search with no matches gives Result 1 and an empty list, not an error.
                    response.Result = 1;
                    response.Result_value = new List<BandSubCategoryViewModel>();
                    response.Result_value = subCategoryList;
                }
                else
                {
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = 101,
                        ErrorText = "Error in getting sub category list."
                    };
                }
            }
            catch (Exception expObj)
            {
                // Exceptions raised by the search call or by the row mapping end here with code
                // 101.
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in getting sub category list."
                };
                logger.Error(expObj);
            }
            return response;
        }

        /// <summary>
        /// Method to get User Band List.
        /// <createdDate>10-31-2015</createdDate>
        /// <modifiedDate>10-31-2015</modifiedDate>
        /// </summary>
        /// <param name="_Request">_Request of type CommonPagingFilterRequest<string></param>
        /// <param name="UserId">UserId of type long</param>
        /// <returns>CommonServiceResponse<CommonPagingResultContainer<List<BandDetailViewModel>>></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<BandDetailViewModel>>> GetUserBandList(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetUserBandList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<BandDetailViewModel>>> response = new CommonServiceResponse<CommonPagingResultContainer<List<BandDetailViewModel>>>();
            try
            {
                //Call SP to filter the list
                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(int));
                // PageSize and TotalRecords are output parameters. The procedure receives only
                // UserId and PageIndex, and reports back how many rows make a page and how many
                // rows exist in total.
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(int));
                // With Entity Framework, output parameter values are filled in only once the
                // returned rows have been read to the end. That is why PageSize.Value and
                // TotalRecords.Value are read after the loop below.
                ObjectResult<USP_GetUserBandList_Result> lstBands = _dbContext.USP_GetUserBandList(UserId, _Request.PageIndex, PageSize, TotalRecords);

                //Send the result back to service layer
                if (lstBands != null)
                {
                    // The list is created inside the null check, so it exists only when there is a
                    // result to fill it.
                    List<BandDetailViewModel> lstBandDetail = new List<BandDetailViewModel>();
                    // Each row becomes one fully filled BandDetailViewModel. Scalar columns are
                    // copied directly, and several XML-valued string columns are expanded into
                    // lists.
                    foreach (var item in lstBands)
                    {
                        BandDetailViewModel band = new BandDetailViewModel();

                        band.BandId = item.BandId;
                        // Convert.ToInt32 maps a null CategoryId or SubCategoryId to 0 instead of
                        // failing, e.g. a row with no sub category reports SubCategoryId 0.
                        band.CategoryId = Convert.ToInt32(item.CategoryId);
                        band.CategoryName = Convert.ToString(item.CategoryName);
                        band.SubCategoryId = Convert.ToInt32(item.SubCategoryId);
                        band.SubCategoryName = Convert.ToString(item.SubCategoryName);
                        band.BandTitle = Convert.ToString(item.BandTitle);
                        band.Publish = Convert.ToInt32(item.Publish);
                        // CreatedDate is stored as an int. Convert.ToInt32 needs a value that fits
                        // that type; otherwise it throws, and the whole page is lost to the catch
                        // block.
                        band.CreatedDate = Convert.ToInt32(item.CreatedDate);
                        band.BandDescription = Convert.ToString(item.BandDescription);
                        // Three image sizes come from three columns: ProfilePicURL goes to PicURL,
                        // SmallPicURL to PicURL_S and ThumbnailProfilePicURL to PicURL_T. Every
                        // band mapping in this class uses the same pairing.
                        band.PicURL = Convert.ToString(item.ProfilePicURL);
                        band.PicURL_S = Convert.ToString(item.SmallPicURL);
                        band.PicURL_T = Convert.ToString(item.ThumbnailProfilePicURL);
                        // BandOwnerId and BandOwnerName are assigned as they come from the row,
                        // while the thumbnail and favorite lists pass the owner name through
                        // Convert.ToString.
                        band.BandOwnerId = item.BandOwnerId;
                        band.BandOwnerName = item.BandOwnerName;

                        List<BandMemberViewModel> bandMemberLists = new List<BandMemberViewModel>();
                        // BandMember holds the members as an XML string. When it is null or empty,
                        // the else branch sets an empty list, so a band without members still gets
                        // a list object.
                        if (!string.IsNullOrEmpty(item.BandMember))
                        {
                            bandMemberLists = GenericSerializer.XMLDeserializer<List<BandMemberViewModel>>(item.BandMember);
                        }
                        else
                        {
                            bandMemberLists = new List<BandMemberViewModel>();
                        }
                        band.BandMemberList = bandMemberLists;


                        // The track list and its count are set together. The count is the length
                        // of the deserialized list, e.g. XML holding three track entries gives
                        // SoundCloudTrackCount 3. A null or empty column gives an empty list and
                        // 0.
                        if (!string.IsNullOrEmpty(item.SoundCloudTrackList))
                        {
                            band.SoundCloudTrackIds = GenericSerializer.XMLDeserializer<List<SoundCloudTrackViewModel>>(item.SoundCloudTrackList);
                            band.SoundCloudTrackCount = band.SoundCloudTrackIds.Count();
                        }
                        else
                        {
                            band.SoundCloudTrackIds = new List<SoundCloudTrackViewModel>();
                            band.SoundCloudTrackCount = 0;
                        }
                        // YouTube videos follow the same pattern: on both branches
                        // YouTubeVideoCount equals the number of entries in YouTubeVideoIds.
                        if (!string.IsNullOrEmpty(item.YouTubeVideoList))
                        {
                            band.YouTubeVideoIds = GenericSerializer.XMLDeserializer<List<YouTubeVideoViewModel>>(item.YouTubeVideoList);
                            band.YouTubeVideoCount = band.YouTubeVideoIds.Count();
                        }
                        else
                        {
                            band.YouTubeVideoIds = new List<YouTubeVideoViewModel>();
                            band.YouTubeVideoCount = 0;
                        }
                        // ZeroIfNull turns a missing average into 0, so a band nobody has rated
                        // shows a rating of 0.
                        band.Rating = ZeroIfNull(item.AvgRating);
                        // UserRatingDetail comes as XML for a list of ratings, and only the first
                        // entry is kept. If the XML decodes to an empty list, the [0] index throws
                        // ArgumentOutOfRangeException, which the catch block turns into error 101
                        // for the whole page.
                        if (!string.IsNullOrEmpty(item.UserRatingDetail))
                        {
                            band.UserRatingDetail = GenericSerializer.XMLDeserializer<List<RatingViewModel>>(item.UserRatingDetail)[0];
                        }
                        else
                        {
                            // Without rating XML, a placeholder RatingViewModel is used, with zero
                            // ids, values and dates, empty texts and Module set to CMModules.BAND.
                            // Callers therefore get an object to read instead of null.
                            band.UserRatingDetail = new RatingViewModel() { RatingId = 0, Rating = 0, RatingTitle = string.Empty, Module = CMModules.BAND,
                                RatingDescription = string.Empty, ModuleId = 0, CreatedDate = 0, ModifiedDate = 0 };
                        }
                        // Convert.ToInt32 maps null image and love counts to 0.
                        band.ImagesCount = Convert.ToInt32(item.ImagesCount);
                        band.BandLoveCount = Convert.ToInt32(item.BandLoveCount);
                        // FavouriteBandid is assigned without conversion here. The thumbnail
                        // methods pass it through Convert.ToInt64, which turns a null into 0.
                        band.FavouriteId = item.FavouriteBandid;

                        lstBandDetail.Add(band);
                    }
                    // Result is set before the paging fields are filled. Those fields read the
                    // output parameters, which hold values now that every row has been read.
                    response.Result = 1;
                    response.Result_value = new CommonPagingResultContainer<List<BandDetailViewModel>>();
                    response.Result_value.SearchResult = lstBandDetail;
                    // PageIndex is echoed from the request, while RecordsPerPage and TotalRecords
                    // come from the procedure's outputs. For example, TotalRecords 45 with
                    // PageSize 10 means five pages, the last holding five bands.
                    response.Result_value.PageIndex = _Request.PageIndex;
                    response.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                    response.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                }
                else
                {
                    // Code 111 marks a null result object, while the catch block below uses 101
                    // with the same text.
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = 111,
                        ErrorText = "Error in fetching data."
                    };
                }
            }
            catch (Exception expObj)
            {
                // The exception is logged first, then the response is turned into a failure with
                // code 101.
                logger.Error(expObj);
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching data."
                };
            }
            return response;
        }

        /// <summary>
        /// Method to add band.
        /// <createdDate>11-02-2015</createdDate>
        /// <modifiedDate>11-02-2015</modifiedDate>
        /// </summary>
        /// <param name="_Request">_Request of type BandDetailViewModel</param>
        /// <param name="UserId">UserId of type long</param>
        /// <param name="IPAddress">IPAddress of type string</param>
        /// <returns>CommonServiceResponse<long></returns>
        public CommonServiceResponse<long> AddBandDetail(BandDetailViewModel _Request, long UserId, string IPAddress)
        {
            logger.Info("Data Access Layer: AddBandDetail function called.");
            CommonServiceResponse<long> response = new CommonServiceResponse<long>();
            try
            {
                //Setup parameters
                ObjectParameter BandID = new ObjectParameter("BandID", typeof(long));
                // BandID, ErrorCode and ErrorText are output parameters the procedure fills: a new
                // band id on success, or a code and message when no band was created.
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));

                // Members are serialized to UTF-16 XML and sent as one string. When the request
                // has no member list, an empty string is sent instead.
                string bandMemberList = string.Empty;
                if (_Request.BandMemberList != null)
                {
                    bandMemberList = GenericSerializer.XMLSerializeObjectUTF16(_Request.BandMemberList);
                }

                //Store band basic detail
                _dbContext.USP_InsertBandDetail(
                    UserId,
                    _Request.CategoryId,
                    _Request.SubCategoryId,
                    _Request.BandTitle,
                    _Request.BandDescription,
                    bandMemberList,
                    IPAddress,
                    BandID,
                    ErrorCode,
                    ErrorText
                    );

                // Success is judged only from BandID: any id above 0 means the band was stored,
                // and that id becomes Result_value. An id of 0 or below returns the procedure's
                // own ErrorCode and ErrorText unchanged.
                if (Convert.ToInt64(BandID.Value) > 0)
                {
                    //Send the result back to service layer
                    response.Result = 1;
                    // The output is converted a second time here and returned as a long.
                    response.Result_value = Convert.ToInt64(BandID.Value);

                }
                else
                {
                    // On this path the failure codes and texts come from the procedure, not from
                    // this class.
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = Convert.ToInt32(ErrorCode.Value),
                        ErrorText = Convert.ToString(ErrorText.Value)
                    };
                }
            }
            catch(Exception expObj)
            {
                // A thrown exception, including a failed conversion of an output value, gives code
                // 101 with a fixed text.
                logger.Error(expObj);
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in adding band."
                };
            }
            return response;
        }

        /// <summary>
        /// Method to update band.
        /// <createdDate>11-02-2015</createdDate>
        /// <modifiedDate>11-02-2015</modifiedDate>
        /// </summary>
        /// <param name="_Request">_Request of type BandDetailViewModel</param>
        /// <param name="UserId">UserId of type long</param>
        /// <returns>CommonServiceResponse<bool></returns>
        public CommonServiceResponse<bool> UpdateBandDetail(BandDetailViewModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: UpdateBandDetail function called.");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();
            try
            {
                //Setup parameters
                ObjectParameter Result = new ObjectParameter("Result", typeof(long));
                // Along with Result, ErrorCode and ErrorText are outputs. Result above 0 means the
                // update took effect; anything else leaves the procedure's code and text in the
                // response.
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));

                // The whole member list is serialized on every update, so the procedure receives
                // the full current set of members. A null list sends an empty string.
                string bandMemberList = string.Empty;
                if (_Request.BandMemberList != null)
                {
                    bandMemberList = GenericSerializer.XMLSerializeObjectUTF16(_Request.BandMemberList);
                }

                //Update band basic detail
                _dbContext.USP_UpdateBandDetail(
                    _Request.BandId,
                    UserId,
                    _Request.CategoryId,
                    _Request.SubCategoryId,
                    _Request.BandTitle,
                    _Request.BandDescription,
                    bandMemberList,
                    Result,
                    ErrorCode,
                    ErrorText
                    );

                // Only a positive Result counts, and it is compared as Int64. For example, 0 gives
                // Result 0 with the procedure's error, while 1 gives Result_value true.
                if (Convert.ToInt64(Result.Value) > 0)
                {
                    //Send the result back to service layer
                    response.Result = 1;
                    response.Result_value = true;
                }
                else
                {
                    // The error code and text are passed through exactly as the procedure set
                    // them.
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = Convert.ToInt32(ErrorCode.Value),
                        ErrorText = Convert.ToString(ErrorText.Value)
                    };
                }
            }
            catch(Exception expObj)
            {
                // Exceptions from serialization, the procedure call or the conversions all end
                // here with code 101.
                logger.Error(expObj);
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in updating the band."
                };
            }
            return response;
        }

        /// <summary>
        /// Method to delete band.
        /// <createdDate>11-02-2015</createdDate>
        /// <modifiedDate>11-02-2015</modifiedDate>
        /// </summary>
        /// <param name="_Request">_Request of type ModuleIdRequestModel</param>
        /// <param name="UserId">UserId of type long</param>
        /// <returns>CommonServiceResponse<bool></returns>
        public CommonServiceResponse<bool> DeleteBandDetail(ModuleIdRequestModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: DeleteBandDetail function called.");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();
            try
            {
                //Setup parameters
                ObjectParameter Result = new ObjectParameter("Result", typeof(int));
                // Here Result is an int output, unlike the long used for update. The delete counts
                // as done only when Result comes back above 0.
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));

                // The band id travels in ModuleId and is passed first, followed by UserId.
                _dbContext.USP_DeleteBandDetail(
                    _Request.ModuleId,
                    UserId,
                    Result,
                    ErrorCode,
                    ErrorText
                    );
                // For example, a Result of 1 gives Result_value true; a Result of 0 gives Result 0
                // with the procedure's ErrorCode and ErrorText.
                if (Convert.ToInt32(Result.Value) > 0)
                {
                    //Send the result back to service layer
                    response.Result = 1;
                    response.Result_value = true;
                }
                else
                {
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = Convert.ToInt32(ErrorCode.Value),
                        ErrorText = Convert.ToString(ErrorText.Value)
                    };
                }

            }
            catch(Exception expObj)
            {
                // A thrown exception replaces the procedure's error details with code 101.
                logger.Error(expObj);
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in deleting band."
                };
            }
            return response;
        }

        /// <summary>
        /// Method to Make Band Publish Unpublish.
        /// <createdDate>11-03-2015</createdDate>
        /// <modifiedDate>11-03-2015</modifiedDate>
        /// </summary>
        /// <param name="_Request">_Request of type MakePublishUnPublishRequest</param>
        /// <param name="UserId">UserId of type long</param>
        /// <returns>CommonServiceResponse<bool></returns>
        public CommonServiceResponse<bool> MakeBandPublishUnPublish(MakePublishUnPublishRequest _Request, long UserId)
        {
            logger.Info("Data Access Layer: MakeBandPublishUnPublish function called.");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();
            try
            {
                bool publish = false;
                // The raw Publish and ModuleId values are logged before they are used.
                logger.Info(_Request.Publish);
                logger.Info(_Request.ModuleId);
                // Only Publish equal to 1 publishes. Any other value, such as 0, 2 or -1, is sent
                // as false.
                if (_Request.Publish == 1) { publish = true; } else { publish = false; }

                //Update data
                int flgResult = Convert.ToInt32(_dbContext.USP_UpdateBandPublishInfo(_Request.ModuleId, publish, UserId));

                // The procedure's return value is converted to int and must be above 0. Since no
                // error output is read for this call, 0 or below is reported as code 101 with a
                // fixed text.
                if (flgResult > 0)
                {
                    response.Result = 1;
                    response.Result_value = true;
                }
                else
                {
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = 101,
                        ErrorText = "Error in updating band publish detail."
                    };
                }

            }
            catch (Exception expObj)
            {
                // Exceptions get the same code and text as the non-positive return value above.
                logger.Error(expObj);
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in updating band publish detail."
                };
            }
            return response;
        }

        /// <summary>
        /// Method to get User Band Member List.
        /// <createdDate>10-31-2015</createdDate>
        /// <modifiedDate>10-31-2015</modifiedDate>
        /// </summary>
        /// <param name="_Request">_Request of type CommonPagingFilterRequest<string></param>
        /// <param name="UserId">UserId of type long</param>
        /// <returns>CommonServiceResponse<CommonPagingResultContainer<List<BandDetailViewModel>>></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<BandDetailViewModel>>> GetUserBandMemberList(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetUserBandMemberList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<BandDetailViewModel>>> response = new CommonServiceResponse<CommonPagingResultContainer<List<BandDetailViewModel>>>();
            try
            {
                //Call SP to filter the list
                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(int));
                // The paging outputs work as in GetUserBandList and are read only after the loop
                // has consumed every row.
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(int));
                // A different procedure from GetUserBandList, called with the same UserId and
                // PageIndex inputs.
                ObjectResult<USP_GetUserBandMemberList_Result> lstBands = _dbContext.USP_GetUserBandMemberList(UserId, _Request.PageIndex, PageSize, TotalRecords);

                //Send the result back to service layer
                if (lstBands != null)
                {
                    List<BandDetailViewModel> lstBandDetail = new List<BandDetailViewModel>();
                    // Only the basic band fields and image URLs are mapped. Member lists, media
                    // lists, ratings, counts and owner fields stay at the view model's defaults.
                    foreach (var item in lstBands)
                    {
                        BandDetailViewModel band = new BandDetailViewModel();

                        band.BandId = item.BandId;
                        band.CategoryId = Convert.ToInt32(item.CategoryId);
                        band.CategoryName = Convert.ToString(item.CategoryName);
                        band.SubCategoryId = Convert.ToInt32(item.SubCategoryId);
                        band.SubCategoryName = Convert.ToString(item.SubCategoryName);
                        band.BandTitle = Convert.ToString(item.BandTitle);
                        band.Publish = Convert.ToInt32(item.Publish);
                        band.CreatedDate = Convert.ToInt32(item.CreatedDate);
                        band.BandDescription = Convert.ToString(item.BandDescription);
                        band.PicURL = Convert.ToString(item.ProfilePicURL);
                        band.PicURL_S = Convert.ToString(item.SmallPicURL);
                        band.PicURL_T = Convert.ToString(item.ThumbnailProfilePicURL);

                        lstBandDetail.Add(band);
                    }
                    // The paging container is filled from the output parameters only after
                    // enumeration has finished.
                    response.Result = 1;
                    response.Result_value = new CommonPagingResultContainer<List<BandDetailViewModel>>();
                    response.Result_value.SearchResult = lstBandDetail;
                    response.Result_value.PageIndex = _Request.PageIndex;
                    response.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                    response.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                }
                else
                {
                    // Code 111 for a null result object, 101 in the catch block below.
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = 111,
                        ErrorText = "Error in fetching data."
                    };
                }
            }
            catch (Exception expObj)
            {
                // Any exception during the call or the mapping gives code 101.
                logger.Error(expObj);
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching data."
                };
            }
            return response;
        }

        /// <summary>
        /// Method to remove from band member list.
        /// <createdDate>11-02-2015</createdDate>
        /// <modifiedDate>11-02-2015</modifiedDate>
        /// </summary>
        /// <param name="_Request">_Request of type ModuleIdRequestModel</param>
        /// <param name="UserId">UserId of type long</param>
        /// <returns>CommonServiceResponse<bool></returns>
        public CommonServiceResponse<bool> RemoveFromBandMemberList(ModuleIdRequestModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: RemoveFromBandMemberList function called.");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();
            try
            {
                //remove band from member list
                long result_value = Convert.ToInt32(_dbContext.USP_RemoveMemberFromBand(
                    UserId,
                    _Request.ModuleId));

                // The procedure's return value goes through Convert.ToInt32 and is then held in a
                // long; a value above 0 means the removal happened. The arguments here are UserId
                // first, then the band id from ModuleId, the reverse of the order used by the
                // delete and detail calls.
                if (result_value > 0)
                {
                    //Send the result back to service layer
                    response.Result = 1;
                    response.Result_value = true;
                }
                else
                {
                    // No error output is read for this procedure, so a non-positive return gives a
                    // fixed code 101.
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = 101,
                        ErrorText = "Error in removing from band."
                    };
                }

            }
            catch(Exception expObj)
            {
                // The exception is logged, then reported with code 101.
                logger.Error(expObj);
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in deleting band."
                };
            }
            return response;
        }

        /// <summary>
        /// Method to get User Band Images list.
        /// <createdDate>11-04-2015</createdDate>
        /// <modifiedDate>11-04-2015</modifiedDate>
        /// </summary>
        /// <param name="_Request">_Request of type CommonPagingFilterRequest<ModuleIdRequestModel></param>
        /// <param name="UserId">UserId of type long</param>
        /// <returns>CommonServiceResponse<CommonPagingResultContainer<List<MediaViewModel>>></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<MediaViewModel>>> GetUserBandImagesList(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetUserBandImagesList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<MediaViewModel>>> response = new CommonServiceResponse<CommonPagingResultContainer<List<MediaViewModel>>>();
            try
            {
                //Call SP to get the list
                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(int));
                // The page size and total count again come back as outputs and are read after the
                // loop.
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // The filter's MediaType is cast to int for the procedure, so its numeric value is
                // what the procedure receives. The mapping below reads the values 1, 2 and 3 back.
                ObjectResult<USP_GetUserBandGalleryImageList_Result> lstImages = _dbContext.USP_GetUserBandGalleryImageList(
                    _Request.Filter.ModuleId,
                    (int)_Request.Filter.MediaType,
                    _Request.PageIndex,
                    PageSize,
                    TotalRecords);

                //Send the result back to service layer
                if (lstImages != null)
                {
                    List<MediaViewModel> lstImagesList = new List<MediaViewModel>();
                    // Each row becomes one MediaViewModel. The media id is taken from the MediaId
                    // column.
                    foreach (var item in lstImages)
                    {
                        MediaViewModel image = new MediaViewModel();
                        image.MediaId = item.MediaId;
                        // The numeric MediaType maps back to the enum: 1 to IMAGE, 2 to SOUNDCLOUD
                        // and 3 to YOUTUBE. Any other number leaves MediaType at the view model's
                        // default value.
                        if (item.MediaType == 1)
                        {
                            image.MediaType = MediaType.IMAGE;
                        }
                        else if (item.MediaType == 2)
                        {
                            image.MediaType = MediaType.SOUNDCLOUD;
                        }
                        else if (item.MediaType == 3)
                        {
                            image.MediaType = MediaType.YOUTUBE;
                        }
                        // Three URL sizes are copied: the original, the thumbnail into MediaURL_T
                        // and the small one into MediaURL_S.
                        image.MediaURL = item.OriginalMediaURL;
                        image.MediaURL_T = item.ThumbnailMediaURL;
                        image.MediaURL_S = item.SmallMediaURL;
                        // The upload time is the row's CreatedDate converted to int.
                        image.UploadedDate = Convert.ToInt32(item.CreatedDate);
                        // Convert.ToBoolean turns a null Status into false.
                        image.Status = Convert.ToBoolean(item.Status);

                        lstImagesList.Add(image);
                    }
                    // Result 1 even for an empty gallery, with paging values from the outputs.
                    response.Result = 1;
                    response.Result_value = new CommonPagingResultContainer<List<MediaViewModel>>();
                    response.Result_value.SearchResult = lstImagesList;
                    response.Result_value.PageIndex = _Request.PageIndex;
                    response.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                    response.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                }
                else
                {
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = 111,
                        ErrorText = "Error in fetching data."
                    };
                }
            }
            catch(Exception expObj)
            {
                // Exceptions from the call, the mapping or the output conversions give code 101.
                logger.Error(expObj);
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching data."
                };
            }
            return response;
        }

        /// <summary>
        /// Method to add band to favorite list.
        /// <createdDate>11-04-2015</createdDate>
        /// <modifiedDate>11-04-2015</modifiedDate>
        /// </summary>
        /// <param name="_Request">_Request of type ModuleIdRequestModel</param>
        /// <param name="UserId">UserId of type long</param>
        /// <param name="IPAddress">IPAddress of type string</param>
        /// <returns>CommonServiceResponse<long></returns>
        public CommonServiceResponse<long> AddBandToFavoriteList(ModuleIdRequestModel _Request, long UserId, string IPAddress)
        {
            logger.Info("Data Access Layer: AddBandToFavoriteList function called.");
            CommonServiceResponse<long> response = new CommonServiceResponse<long>();
            try
            {
                //Setup parameters
                ObjectParameter ID = new ObjectParameter("ID", typeof(long));
                // ID receives the new favorite entry's id; ErrorCode and ErrorText explain a
                // refusal.
                ObjectParameter ErrorCode = new ObjectParameter("ErrorCode", typeof(int));
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(string));

                //Add band to favorite list
                _dbContext.USP_AddBandInFavouriteList(
                    UserId,
                    _Request.ModuleId,
                    IPAddress,
                    ID,
                    ErrorCode,
                    ErrorText
                    );

                // A positive ID means success and is returned. Otherwise the procedure's ErrorCode
                // and ErrorText are passed through, which is how a refusal by the procedure
                // reaches the caller.
                if (Convert.ToInt64(ID.Value) > 0)
                {
                    //Send the result back to service layer
                    response.Result = 1;
                    // The same output value that was tested above is returned as the result.
                    response.Result_value = Convert.ToInt64(ID.Value);

                }
                else
                {
                    // The code and text come from the procedure's outputs, unchanged.
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = Convert.ToInt32(ErrorCode.Value),
                        ErrorText = Convert.ToString(ErrorText.Value)
                    };
                }
            }
            catch(Exception expObj)
            {
                // A thrown exception overrides any output values with code 101.
                logger.Error(expObj);
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in adding band to favorite list."
                };
            }
            return response;
        }

        /// <summary>
        /// Method to remove band from favorite list.
        /// <createdDate>11-04-2015</createdDate>
        /// <modifiedDate>11-04-2015</modifiedDate>
        /// </summary>
        /// <param name="_Request">_Request of type ModuleIdRequestModel</param>
        /// <param name="UserId">UserId of type long</param>
        /// <returns>CommonServiceResponse<bool></returns>
        public CommonServiceResponse<bool> RemoveBandFromFavoriteList(ModuleIdRequestModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: RemoveBandFromFavoriteList function called.");
            CommonServiceResponse<bool> response = new CommonServiceResponse<bool>();
            try
            {
                //remove band from favorite list
                _dbContext.USP_RemoveBandFromFavouriteList(
                    UserId,
                    _Request.ModuleId);

                // No output parameter or return value is checked. The call is reported as success
                // whenever the procedure does not throw, and whether a row was actually removed is
                // not examined.
                response.Result = 1;
                response.Result_value = true;

            }
            catch (Exception expObj)
            {
                // Only an exception turns this call into a failure.
                logger.Error(expObj);
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in removing band from favorite list."
                };
            }
            return response;
        }

        /// <summary>
        /// Method to get User Favorite Band List.
        /// <createdDate>11-04-2015</createdDate>
        /// <modifiedDate>11-04-2015</modifiedDate>
        /// </summary>
        /// <param name="_Request">_Request of type CommonPagingFilterRequest<string></param>
        /// <param name="UserId">UserId of type long</param>
        /// <returns>CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>> GetUserFavoriteBandList(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetUserFavoriteBandList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>> response = new CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>>();
            try
            {
                //Setup parameters
                List<BandBasicDetailViewModel> lstFavBands = new List<BandBasicDetailViewModel>();

                // Both values are outputs of the favorites procedure and are read after the loop.
                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                //Get band favorite list
                ObjectResult<USP_GetUserFavouriteBandsThumnailViewList_Result> lstBands = _dbContext.USP_GetUserFavouriteBandsThumnailViewList(
                    UserId,
                    _Request.PageIndex,
                    PageSize,
                    TotalRecords);

                //Send the result back to service layer
                if (lstBands != null)
                {
                    // Each row becomes a BandBasicDetailViewModel for one favorite band.
                    foreach (var item in lstBands)
                    {
                        BandBasicDetailViewModel band = new BandBasicDetailViewModel();

                        band.BandId = item.BandId;
                        band.CategoryId = Convert.ToInt32(item.CategoryId);
                        band.CategoryName = Convert.ToString(item.CategoryName);
                        band.SubCategoryId = Convert.ToInt32(item.SubCategoryId);
                        band.SubCategoryName = Convert.ToString(item.SubCategoryName);
                        band.BandTitle = Convert.ToString(item.BandTitle);
                        // Descriptions are not loaded for these lists; BandDescription is set to
                        // an empty string rather than null.
                        band.BandDescription = string.Empty;
                        band.PicURL = Convert.ToString(item.ProfilePicURL);
                        band.PicURL_S = Convert.ToString(item.SmallPicURL);
                        band.PicURL_T = Convert.ToString(item.ThumbnailProfilePicURL);
                        band.BandOwnerName = Convert.ToString(item.BandOwnerName);
                        // Rating uses ZeroIfNull on AvgRating here, while the search and thumbnail
                        // methods read BandRating through Convert.ToSingle. Both give 0 for a
                        // null.
                        band.Rating = ZeroIfNull(item.AvgRating);
                        // Convert.ToInt64 turns a null FavoriteBandId into 0.
                        band.FavouriteId = Convert.ToInt64(item.FavoriteBandId);
                        // Each band id is written to the log as it is mapped.
                        logger.Info(item.BandId);
                        lstFavBands.Add(band);
                    }
                    // Result 1 is set before the container is filled from the outputs.
                    response.Result = 1;
                    response.Result_value = new CommonPagingResultContainer<List<BandBasicDetailViewModel>>();
                    response.Result_value.SearchResult = lstFavBands;
                    response.Result_value.PageIndex = _Request.PageIndex;
                    response.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                    response.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                    // The response is logged only after the output parameters have been read into
                    // it.
                    logger.Info(response);
                    logger.Info("done");
                }
                else
                {
                    // Code 111 for a null result object.
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = 111,
                        ErrorText = "Error in fetching data."
                    };
                }
            }
            catch(Exception expObj)
            {
                // Exceptions give code 101 with the same text as the null branch.
                logger.Error(expObj);
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching data."
                };
            }
            return response;
        }


        /// <summary>
        /// Method to Search favorite band list.
        /// <createdDate>10-31-2015</createdDate>
        /// <modifiedDate>10-31-2015</modifiedDate>
        /// </summary>
        /// <param name="_Request">_Request of type CommonPagingFilterRequest<BandFilterRequest></param>
        /// <param name="UserId">UserId of type long</param>
        /// <returns>CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>> SearchFavoriteBandList(CommonPagingFilterRequest<BandFilterRequest> _Request, long UserId)
        {
            logger.Info("Data Access Layer: SearchFavoriteBandList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>> response = new CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>>();
            try
            {
                //Setup parameters
                List<BandBasicDetailViewModel> lstFavBands = new List<BandBasicDetailViewModel>();

                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                //Get band favorite list
                ObjectResult<USP_SearchFavoriteBandThumbnailViewList_Result> lstBands = _dbContext.USP_SearchFavoriteBandThumbnailViewList(
                    UserId,
                    _Request.Filter.SearchString,
                    _Request.PageIndex,
                    PageSize,
                    TotalRecords
                    );

                //Send the result back to service layer
                if (lstBands != null)
                {
                    // SearchString is the only filter field this method passes to the procedure,
                    // alongside UserId and the page index.
                    foreach (var item in lstBands)
                    {
                        BandBasicDetailViewModel band = new BandBasicDetailViewModel();

                        band.BandId = item.BandId;
                        band.CategoryId = Convert.ToInt32(item.CategoryId);
                        band.CategoryName = Convert.ToString(item.CategoryName);
                        band.SubCategoryId = Convert.ToInt32(item.SubCategoryId);
                        band.SubCategoryName = Convert.ToString(item.SubCategoryName);
                        band.BandTitle = Convert.ToString(item.BandTitle);
                        band.BandDescription = string.Empty;
                        band.PicURL = Convert.ToString(item.ProfilePicURL);
                        band.PicURL_S = Convert.ToString(item.SmallPicURL);
                        band.PicURL_T = Convert.ToString(item.ThumbnailProfilePicURL);
                        band.BandOwnerName = Convert.ToString(item.BandOwnerName);
                        // BandRating goes through Convert.ToSingle, so a null rating becomes 0.
                        band.Rating = Convert.ToSingle(item.BandRating);
                        // Convert.ToInt64 maps a null FavouriteBandid to 0.
                        band.FavouriteId = Convert.ToInt64(item.FavouriteBandid);

                        lstFavBands.Add(band);
                    }
                    // Unlike GetUserFavoriteBandList, the container is filled before Result is set
                    // to 1.
                    response.Result_value = new CommonPagingResultContainer<List<BandBasicDetailViewModel>>();
                    response.Result_value.SearchResult = lstFavBands;
                    response.Result_value.PageIndex = _Request.PageIndex;
                    response.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                    response.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                    response.Result = 1;
                }
                else
                {
                    // Code 111 for a null result object.
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = 111,
                        ErrorText = "Error in fetching data."
                    };
                }
            }
            catch(Exception expObj)
            {
                // Code 101 for a thrown exception.
                logger.Error(expObj);
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching data."
                };
            }
            return response;
        }

        /// <summary>
        /// Method to get band thumbnail view list.
        /// <createdDate>11-05-2015</createdDate>
        /// <modifiedDate>11-05-2015</modifiedDate>
        /// </summary>
        /// <param name="_Request">_Request of type CommonPagingFilterRequest<BandFilterRequest></param>
        /// <param name="UserId">UserId of type long</param>
        /// <returns>CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>> GetBandThumbnailViewList(CommonPagingFilterRequest<BandFilterRequest> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetBandThumbnailViewList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>> response = new CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>>();
            try
            {
                //Setup parameters
                List<BandBasicDetailViewModel> lstBands = new List<BandBasicDetailViewModel>();

                // Paging outputs, read only after every row has been consumed.
                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                //Get bands list
                ObjectResult<USP_GetBandsThumnailViewList_Result> lstBandResult = _dbContext.USP_GetBandsThumnailViewList(
                    _Request.Filter.BandCategoryId,
                    string.Join(",", _Request.Filter.BandSubCategoryId.Select(n => n.ToString()).ToArray()),
                    UserId,
                    _Request.PageIndex,
                    PageSize,
                    TotalRecords
                    );

                //Send the result back to service layer
                if (lstBandResult != null)
                {
                    // The sub category filter is passed as one comma-joined string built from
                    // BandSubCategoryId. For example, ids 3, 7 and 12 become 3,7,12, and an empty
                    // list becomes an empty string. A null list makes Select throw
                    // ArgumentNullException, which ends in error 101.
                    foreach (var item in lstBandResult)
                    {
                        BandBasicDetailViewModel band = new BandBasicDetailViewModel();

                        band.BandId = item.BandId;
                        band.CategoryId = Convert.ToInt32(item.CategoryId);
                        band.CategoryName = Convert.ToString(item.CategoryName);
                        band.SubCategoryId = Convert.ToInt32(item.SubCategoryId);
                        band.SubCategoryName = Convert.ToString(item.SubCategoryName);
                        band.BandTitle = Convert.ToString(item.BandTitle);
                        // The thumbnail view carries no description, so BandDescription is set to
                        // an empty string.
                        band.BandDescription = string.Empty;
                        band.PicURL = Convert.ToString(item.ProfilePicURL);
                        band.PicURL_S = Convert.ToString(item.SmallPicURL);
                        band.PicURL_T = Convert.ToString(item.ThumbnailProfilePicURL);
                        band.BandOwnerName = Convert.ToString(item.BandOwnerName);
                        // A null BandRating becomes 0 through Convert.ToSingle.
                        band.Rating = Convert.ToSingle(item.BandRating);
                        // A null FavouriteBandid becomes 0 through Convert.ToInt64.
                        band.FavouriteId = Convert.ToInt64(item.FavouriteBandid);

                        lstBands.Add(band);
                    }
                    // The container takes the page index from the request and the totals from the
                    // outputs.
                    response.Result_value = new CommonPagingResultContainer<List<BandBasicDetailViewModel>>();
                    response.Result_value.SearchResult = lstBands;
                    response.Result_value.PageIndex = _Request.PageIndex;
                    response.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                    response.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);

                    // Result is set to 1 only after every paging field has been assigned.
                    response.Result = 1;
                }
                else
                {
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = 111,
                        ErrorText = "Error in fetching data."
                    };
                }
            }
            catch(Exception expObj)
            {
                // A thrown exception, such as the one from a null sub category list, ends here
                // with code 101.
                logger.Error(expObj);
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching data."
                };
            }
            return response;
        }

        /// <summary>
        /// Method to Search band list.
        /// <createdDate>11-05-2015</createdDate>
        /// <modifiedDate>11-05-2015</modifiedDate>
        /// </summary>
        /// <param name="_Request">_Request of type CommonPagingFilterRequest<BandFilterRequest></param>
        /// <param name="UserId">UserId of type long</param>
        /// <returns>CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>> SearchBandThumbnailViewList(CommonPagingFilterRequest<BandFilterRequest> _Request, long UserId)
        {
            logger.Info("Data Access Layer: SearchBandThumbnailViewList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>> response = new CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>>();
            try
            {
                //Setup parameters
                List<BandBasicDetailViewModel> lstBands = new List<BandBasicDetailViewModel>();

                // Paging outputs, handled as in the other list methods.
                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                //Get bands list
                ObjectResult<USP_SearchBandThumbnailViewList_Result> lstBandResult = _dbContext.USP_SearchBandThumbnailViewList(
                    _Request.Filter.BandCategoryId,
                    UserId,
                    _Request.Filter.SearchString,
                    _Request.PageIndex,
                    PageSize,
                    TotalRecords
                    );

                //Send the result back to service layer
                if (lstBandResult != null)
                {
                    // Only BandCategoryId and SearchString from the filter are passed, not the sub
                    // category ids, so this search narrows results by category and text alone.
                    foreach (var item in lstBandResult)
                    {
                        BandBasicDetailViewModel band = new BandBasicDetailViewModel();

                        band.BandId = item.BandId;
                        band.CategoryId = Convert.ToInt32(item.CategoryId);
                        band.CategoryName = Convert.ToString(item.CategoryName);
                        band.SubCategoryId = Convert.ToInt32(item.SubCategoryId);
                        band.SubCategoryName = Convert.ToString(item.SubCategoryName);
                        band.BandTitle = Convert.ToString(item.BandTitle);
                        band.BandDescription = string.Empty;
                        band.PicURL = Convert.ToString(item.ProfilePicURL);
                        band.PicURL_S = Convert.ToString(item.SmallPicURL);
                        band.PicURL_T = Convert.ToString(item.ThumbnailProfilePicURL);
                        band.BandOwnerName = Convert.ToString(item.BandOwnerName);
                        // The rating is read from BandRating, and a null gives 0.
                        band.Rating = Convert.ToSingle(item.BandRating);
                        band.FavouriteId = Convert.ToInt64(item.FavouriteBandid);

                        lstBands.Add(band);
                    }
                    // The container and Result are filled only after the loop, so the outputs are
                    // available.
                    response.Result_value = new CommonPagingResultContainer<List<BandBasicDetailViewModel>>();
                    response.Result_value.SearchResult = lstBands;
                    response.Result_value.PageIndex = _Request.PageIndex;
                    response.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                    response.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);

                    response.Result = 1;
                }
                else
                {
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = 111,
                        ErrorText = "Error in fetching data."
                    };
                }
            }
            catch(Exception expObj)
            {
                // Code 101 for a thrown exception.
                logger.Error(expObj);
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching data."
                };
            }
            return response;
        }

        /// <summary>
        /// Method to get band detail.
        /// <createdDate>11-09-2015</createdDate>
        /// <modifiedDate>11-09-2015</modifiedDate>
        /// </summary>
        /// <param name="_Request">_Request of type ModuleIdRequestModel</param>
        /// <param name="UserId">UserId of type long</param>
        /// <returns>CommonServiceResponse<BandDetailViewModel></returns>
        public CommonServiceResponse<BandDetailViewModel> GetBandDetail(ModuleIdRequestModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetBandDetail function called.");
            CommonServiceResponse<BandDetailViewModel> response = new CommonServiceResponse<BandDetailViewModel>();
            try
            {
                // The view model is created before the query, so when no row comes back BandId
                // keeps its initial value. The check after the loop compares that value with 0.
                BandDetailViewModel band = new BandDetailViewModel();

                //Change Parameters to match with SP
                ObjectResult<USP_GetBandDetail_Result> bandInfo = _dbContext.USP_GetBandDetail(
                    _Request.ModuleId,
                    UserId);

                //Send the result back to service layer
                if (bandInfo != null)
                {
                    // The loop copies every row into the same object, so with several rows the
                    // last one wins. With no rows, band stays as it was created.
                    foreach (var item in bandInfo)
                    {
                        band.BandId = item.BandId;
                        band.CategoryId = Convert.ToInt32(item.CategoryId);
                        band.CategoryName = Convert.ToString(item.CategoryName);
                        band.SubCategoryId = Convert.ToInt32(item.SubCategoryId);
                        band.SubCategoryName = Convert.ToString(item.SubCategoryName);
                        band.BandTitle = Convert.ToString(item.BandTitle);
                        band.BandDescription = Convert.ToString(item.BandDescription);

                        band.PicURL = Convert.ToString(item.ProfilePicURL);
                        band.PicURL_S = Convert.ToString(item.SmallPicURL);
                        band.PicURL_T = Convert.ToString(item.ThumbnailProfilePicURL);

                        band.BandOwnerId = item.BandOwnerId;
                        band.BandOwnerName = Convert.ToString(item.BandOwnerName);
                        // The raw AvgRating is logged before it is converted.
                        logger.Info(item.AvgRating);
                        // Convert.ToSingle turns a null AvgRating into 0.
                        band.Rating = Convert.ToSingle(item.AvgRating);
                        band.FavouriteId = Convert.ToInt64(item.FavouriteBandid);
                        band.CreatedDate = Convert.ToInt32(item.CreatedDate);

                        //Band Images
                        band.ImagesCount = Convert.ToInt32(item.ImagesCount);
                        // Convert.ToInt32 maps a null love count to 0.
                        band.BandLoveCount = Convert.ToInt32(item.BandLoveCount);

                        // An empty or missing BandMember column leaves this empty list in place.
                        List<BandMemberViewModel> bandMemberLists = new List<BandMemberViewModel>();
                        if (!string.IsNullOrEmpty(item.BandMember))
                        {
                            bandMemberLists = GenericSerializer.XMLDeserializer<List<BandMemberViewModel>>(item.BandMember);
                        }
                        band.BandMemberList = bandMemberLists;

                        // The SoundCloud and YouTube user ids are set only when non-empty. An
                        // empty column leaves the view model's own default instead of an empty
                        // string.
                        if (!string.IsNullOrEmpty(item.SounCloudID))
                        {
                            band.SoundCoudUserId = item.SounCloudID;
                        }
                        if (!string.IsNullOrEmpty(item.YouTubeID))
                        {
                            band.YouTubeUserId = item.YouTubeID;
                        }
                        // Unlike GetUserBandList, no empty list or zero count is set when these
                        // columns are empty; the lists and counts keep the view model's defaults.
                        if (!string.IsNullOrEmpty(item.SoundCloudTrackList))
                        {
                            band.SoundCloudTrackIds = GenericSerializer.XMLDeserializer<List<SoundCloudTrackViewModel>>(item.SoundCloudTrackList);
                            band.SoundCloudTrackCount = band.SoundCloudTrackIds.Count();
                        }
                        if (!string.IsNullOrEmpty(item.YouTubeVideoList))
                        {
                            band.YouTubeVideoIds = GenericSerializer.XMLDeserializer<List<YouTubeVideoViewModel>>(item.YouTubeVideoList);
                            band.YouTubeVideoCount = band.YouTubeVideoIds.Count();
                        }

                        // Only the first decoded rating is kept, and no placeholder is made when
                        // the column is empty. An empty decoded list makes [0] throw, which leads
                        // to error 101.
                        if (!string.IsNullOrEmpty(item.UserRatingDetail))
                        {
                            band.UserRatingDetail = GenericSerializer.XMLDeserializer<List<RatingViewModel>>(item.UserRatingDetail)[0];
                        }
                    }
                    // BandId 0 after the loop means no row came back, or a row with id 0. That
                    // case is reported as 112 Data not found instead of returning an empty band.
                    if (band.BandId == 0)
                    {
                        response.Result = 0;
                        response.Error_value = new CommonCustomError()
                        {
                            ErrorCode = 112,
                            ErrorText = "Data not found."
                        };
                    }
                    else
                    {
                        response.Result = 1;
                        response.Result_value = band;
                    }
                }
                else
                {
                    // Code 111 when the procedure call returned null.
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = 111,
                        ErrorText = "Error in fetching data."
                    };
                }
            }
            catch(Exception expObj)
            {
                // Code 101 for a thrown exception, including a failed XML decode or index.
                logger.Error(expObj);
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching data."
                };
            }
            return response;
        }

        /// <summary>
        /// Method to get Band Images list.
        /// <createdDate>11-12-2015</createdDate>
        /// <modifiedDate>11-12-2015</modifiedDate>
        /// </summary>
        /// <param name="_Request">_Request of type CommonPagingFilterRequest<ModuleIdRequestModel></param>
        /// <param name="UserId">UserId of type long</param>
        /// <returns>CommonServiceResponse<CommonPagingResultContainer<List<MediaViewModel>>></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<MediaViewModel>>> GetBandImagesList(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetBandImagesList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<MediaViewModel>>> response = new CommonServiceResponse<CommonPagingResultContainer<List<MediaViewModel>>>();
            try
            {
                // This list is filled only when the procedure returns a result object.
                List<MediaViewModel> bandImages = new List<MediaViewModel>();

                //Change Parameters to match with SP
                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(int));
                // The paging outputs are read after the loop, once every row has been read.
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(int));

                // Same inputs as GetUserBandImagesList but a different procedure, with no UserId
                // passed. The media id comes from BandImageId here instead of MediaId.
                ObjectResult<USP_GetBandGalleryImageList_Result> lstImages = _dbContext.USP_GetBandGalleryImageList(
                    _Request.Filter.ModuleId,
                    (int)_Request.Filter.MediaType,
                    _Request.PageIndex,
                    PageSize,
                    TotalRecords);

                //Send the result back to service layer
                if (lstImages != null)
                {
                    foreach (var item in lstImages)
                    {
                        MediaViewModel image = new MediaViewModel();
                        image.MediaId = item.BandImageId;
                        // Same number-to-enum mapping as GetUserBandImagesList. Numbers other than
                        // 1, 2 and 3 leave the default.
                        if (item.MediaType == 1)
                        {
                            image.MediaType = MediaType.IMAGE;
                        }
                        else if (item.MediaType == 2)
                        {
                            image.MediaType = MediaType.SOUNDCLOUD;
                        }
                        else if (item.MediaType == 3)
                        {
                            image.MediaType = MediaType.YOUTUBE;
                        }
                        image.MediaURL = item.OriginalMediaURL;
                        image.MediaURL_T = item.ThumbnailMediaURL;
                        image.MediaURL_S = item.SmallMediaURL;
                        // The row's CreatedDate becomes the upload time; a null Status becomes
                        // false.
                        image.UploadedDate = Convert.ToInt32(item.CreatedDate);
                        image.Status = Convert.ToBoolean(item.Status);

                        bandImages.Add(image);
                    }
                    // An empty gallery still gives Result 1 and an empty list.
                    response.Result = 1;
                    response.Result_value = new CommonPagingResultContainer<List<MediaViewModel>>();
                    response.Result_value.SearchResult = bandImages;
                    response.Result_value.PageIndex = _Request.PageIndex;
                    response.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);
                    response.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                }
                else
                {
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = 111,
                        ErrorText = "Error in fetching data."
                    };
                }
            }
            catch(Exception expObj)
            {
                // Code 101 for a thrown exception.
                logger.Error(expObj);
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching data."
                };
            }
            return response;
        }

        /// <summary>
        /// Method to get last visited band detail.
        /// <createdDate>12-18-2015</createdDate>
        /// <modifiedDate>12-18-2015</modifiedDate>
        /// </summary>
        /// <param name="_Request">_Request of type ModuleIdRequestModel</param>
        /// <param name="UserId">UserId of type long</param>
        /// <returns>CommonServiceResponse<BandDetailViewModel></returns>
        public CommonServiceResponse<BandDetailViewModel> GetLastVisitBandDetail(ModuleIdRequestModel _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetBandDetail function called.");
            CommonServiceResponse<BandDetailViewModel> response = new CommonServiceResponse<BandDetailViewModel>();
            try
            {
                // The view model is filled only after all three checks below pass.
                BandDetailViewModel band = new BandDetailViewModel();

                //Change Parameters to match with SP
                ObjectParameter Result = new ObjectParameter("Result", typeof(int));
                // Result is an output the procedure fills; ErrorText is passed but never read back
                // here.
                ObjectParameter ErrorText = new ObjectParameter("ErrorText", typeof(int));

                // FirstOrDefault takes the first row and finishes reading the result, after which
                // the Result output can be read. Extra rows are ignored, and no rows gives null.
                USP_GetLastVisitBandDetail_Result bandInfo = _dbContext.USP_GetLastVisitBandDetail(
                    _Request.ModuleId,
                    UserId,
                    Result,
                    ErrorText).FirstOrDefault();

                //Send the result back to service layer
                if (Convert.ToInt32(Result.Value) > 0)
                {
                    // Three checks must pass in order: Result above 0, a row present, and a BandId
                    // above 0. Each failure gives the same code 112 Data not found, so the caller
                    // cannot tell which check failed.
                    if (bandInfo != null)
                    {
                        // A row with BandId 0 is treated like no row at all.
                        if (bandInfo.BandId > 0)
                        {
                            band.BandId = bandInfo.BandId;
                            band.CategoryId = Convert.ToInt32(bandInfo.CategoryId);
                            band.CategoryName = Convert.ToString(bandInfo.CategoryName);
                            band.SubCategoryId = Convert.ToInt32(bandInfo.SubCategoryId);
                            band.SubCategoryName = Convert.ToString(bandInfo.SubCategoryName);
                            band.BandTitle = Convert.ToString(bandInfo.BandTitle);
                            band.BandDescription = Convert.ToString(bandInfo.BandDescription);

                            band.PicURL = Convert.ToString(bandInfo.ProfilePicURL);
                            band.PicURL_S = Convert.ToString(bandInfo.SmallPicURL);
                            band.PicURL_T = Convert.ToString(bandInfo.ThumbnailProfilePicURL);

                            band.BandOwnerId = bandInfo.BandOwnerId;
                            band.BandOwnerName = Convert.ToString(bandInfo.BandOwnerName);

                            // Null AvgRating and FavouriteBandid become 0 through Convert.ToSingle
                            // and Convert.ToInt64.
                            band.Rating = Convert.ToSingle(bandInfo.AvgRating);
                            band.FavouriteId = Convert.ToInt64(bandInfo.FavouriteBandid);
                            band.CreatedDate = Convert.ToInt32(bandInfo.CreatedDate);

                            //Band Images
                            band.ImagesCount = Convert.ToInt32(bandInfo.ImagesCount);
                            band.BandLoveCount = Convert.ToInt32(bandInfo.BandLoveCount);

                            // The member list is an empty list unless the BandMember XML is
                            // present.
                            List<BandMemberViewModel> bandMemberLists = new List<BandMemberViewModel>();
                            if (!string.IsNullOrEmpty(bandInfo.BandMember))
                            {
                                bandMemberLists = GenericSerializer.XMLDeserializer<List<BandMemberViewModel>>(bandInfo.BandMember);
                            }
                            band.BandMemberList = bandMemberLists;

                            // As in GetBandDetail, the external user ids are set only when
                            // non-empty, and the track and video lists with their counts keep
                            // their defaults when their columns are empty.
                            if (!string.IsNullOrEmpty(bandInfo.SounCloudID))
                            {
                                band.SoundCoudUserId = bandInfo.SounCloudID;
                            }
                            if (!string.IsNullOrEmpty(bandInfo.YouTubeID))
                            {
                                band.YouTubeUserId = bandInfo.YouTubeID;
                            }
                            if (!string.IsNullOrEmpty(bandInfo.SoundCloudTrackList))
                            {
                                band.SoundCloudTrackIds = GenericSerializer.XMLDeserializer<List<SoundCloudTrackViewModel>>(bandInfo.SoundCloudTrackList);
                                band.SoundCloudTrackCount = band.SoundCloudTrackIds.Count();
                            }
                            if (!string.IsNullOrEmpty(bandInfo.YouTubeVideoList))
                            {
                                band.YouTubeVideoIds = GenericSerializer.XMLDeserializer<List<YouTubeVideoViewModel>>(bandInfo.YouTubeVideoList);
                                band.YouTubeVideoCount = band.YouTubeVideoIds.Count();
                            }

                            // Only the first decoded rating is kept. An empty decoded list makes
                            // [0] throw, and the catch block returns 101.
                            if (!string.IsNullOrEmpty(bandInfo.UserRatingDetail))
                            {
                                band.UserRatingDetail = GenericSerializer.XMLDeserializer<List<RatingViewModel>>(bandInfo.UserRatingDetail)[0];
                            }

                            // Success is set only inside the innermost branch, after every field
                            // has been copied.
                            response.Result = 1;
                            response.Result_value = band;
                        }
                        else
                        {
                            response.Result = 0;
                            response.Error_value = new CommonCustomError()
                            {
                                ErrorCode = 112,
                                ErrorText = "Data not found."
                            };
                        }
                    }
                    else
                    {
                        response.Result = 0;
                        response.Error_value = new CommonCustomError()
                        {
                            ErrorCode = 112,
                            ErrorText = "Data not found."
                        };
                    }
                }
                else
                {
                    // A Result of 0 or below from the procedure also reports 112, not the
                    // procedure's own text.
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = 112,
                        ErrorText = "Data not found."
                    };
                }
            }
            catch (Exception expObj)
            {
                // Exceptions give 101, which is distinct from the 112 used for every not-found
                // case above.
                logger.Error(expObj);
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching data."
                };
            }
            return response;

        }

        /// <summary>
        /// Method to get User Band list for Merch redeem.
        /// <createdDate>12-18-2015</createdDate>
        /// <modifiedDate>12-18-2015</modifiedDate>
        /// </summary>
        /// <param name="_Request">_Request of type CommonPagingFilterRequest<string></param>
        /// <param name="UserId">UserId of type long</param>
        /// <returns>CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>></returns>
        public CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>> GetUserBandList_RedeemBeat(CommonPagingFilterRequest<string> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetUserBandList_RedeemBeat function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>> response = new CommonServiceResponse<CommonPagingResultContainer<List<BandBasicDetailViewModel>>>();
            try
            {
                //Call SP to filter the list
                List<BandBasicDetailViewModel> lstBandBasic = new List<BandBasicDetailViewModel>();

                // Paging outputs, read after the loop.
                ObjectParameter PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter TotalRecords = new ObjectParameter("TotalRecords", typeof(int));
                // Same paging contract as GetUserBandList, but the rows come from a different
                // procedure and only basic fields are mapped.
                ObjectResult<USP_GetBandListForRedeemBeat_Result> lstBands = _dbContext.USP_GetBandListForRedeemBeat(UserId, _Request.PageIndex, PageSize, TotalRecords);

                //Send the result back to service layer
                if (lstBands != null)
                {
                    // Each row becomes a BandBasicDetailViewModel, in the order the procedure
                    // returned.
                    foreach (var item in lstBands)
                    {
                        BandBasicDetailViewModel band = new BandBasicDetailViewModel();

                        band.BandId = item.BandId;
                        band.CategoryId = Convert.ToInt32(item.CategoryId);
                        band.CategoryName = Convert.ToString(item.CategoryName);
                        band.SubCategoryId = Convert.ToInt32(item.SubCategoryId);
                        band.SubCategoryName = Convert.ToString(item.SubCategoryName);
                        band.BandTitle = Convert.ToString(item.BandTitle);
                        // No description is loaded; BandDescription is set to an empty string.
                        band.BandDescription = string.Empty;
                        band.PicURL = Convert.ToString(item.ProfilePicURL);
                        band.PicURL_S = Convert.ToString(item.SmallPicURL);
                        band.PicURL_T = Convert.ToString(item.ThumbnailProfilePicURL);
                        // A null BandRating becomes 0. No owner name or favorite id is mapped, so
                        // both keep the view model's defaults.
                        band.Rating = Convert.ToSingle(item.BandRating);

                        lstBandBasic.Add(band);
                    }
                    // The container and Result 1 are set after the loop, once the output
                    // parameters hold values.
                    response.Result_value = new CommonPagingResultContainer<List<BandBasicDetailViewModel>>();
                    response.Result_value.SearchResult = lstBandBasic;
                    response.Result_value.PageIndex = _Request.PageIndex;
                    response.Result_value.TotalRecords = Convert.ToInt32(TotalRecords.Value);
                    response.Result_value.RecordsPerPage = Convert.ToInt32(PageSize.Value);

                    response.Result = 1;
                }
                else
                {
                    response.Result = 0;
                    response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = 111,
                        ErrorText = "Error in fetching data."
                    };
                }
            }
            catch (Exception expObj)
            {
                // Code 101 for a thrown exception.
                logger.Error(expObj);
                response.Result = 0;
                response.Error_value = new CommonCustomError()
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching data."
                };
            }
            return response;
        }

        #endregion

        #region "Private methods"
        /// <summary>
        /// Turns a nullable float into a plain one: null gives 0, and 4.5 gives 4.5.
        /// GetUserBandList and GetUserFavoriteBandList use it for AvgRating.
        /// </summary>
        private float ZeroIfNull(float? value)
        {
            // Equals(null) on a Nullable<float> is true exactly when it holds no value, so it
            // works as a HasValue test and does not throw on null.
            if (value.Equals(null))
            {
                return 0;
            }
            else
            {
                // Convert.ToSingle receives the boxed float and returns the same value.
                return Convert.ToSingle(value);
            }
        }
        #endregion
    }
}
