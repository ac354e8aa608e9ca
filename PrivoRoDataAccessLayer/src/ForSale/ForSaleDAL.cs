/*
 * Maps rows from the for-sale stored procedures into the service's view models and returns each
 * outcome as a CommonServiceResponse. On success Result is set to 1, and on a reported failure it
 * is set to 0 with an Error_value. Every public method takes the same path: log the call, run one
 * stored procedure through the shared entity context, copy columns field by field into view
 * models, and turn any exception into a fixed error with code 101. Paged lists pass output
 * parameters for page size and total records, and read them only after all rows have been
 * enumerated. Write operations read back a new id, a success count, or the procedure's own error
 * code and text.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using CMTables = PrivoRo.DataAccessLayer.DataModel;
using PrivoRo.Models.ForSale;
using PrivoRo.Models.Common;
using PrivoRo.Models.Media;
using PrivoRo.Models.User;
using PrivoRo.Models.Rating;
using PrivoRo.Utilities;
using NLog;

namespace PrivoRo.DataAccessLayer.ForSale
{
    /// <summary>
    /// Data access for equipment listings, favourites and categories. One instance owns one entity
    /// context, so every call made through the same instance goes through that context.
    /// </summary>
    public class ForSaleDAL
    {
        /// <summary>
        /// Static, so all instances share it. Each method logs an entry line at Info and, when
        /// something throws, the exception at Error before converting it into a response.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Created once per instance and used by every method. Entity Framework contexts do not
        /// support concurrent calls, so one ForSaleDAL instance should not be used from several
        /// threads at once.
        /// </summary>
        private CMTables.PrivoRoEntities _dbContext;

        /// <summary>
        /// Building the context does not open a connection; the connection is opened when the first
        /// stored procedure below runs.
        /// </summary>
        public ForSaleDAL()
        {
            _dbContext = new CMTables.PrivoRoEntities();
        }

        /// <summary>
        /// Reads every category with its subcategories in one procedure call. Each row carries its
        /// subcategories as serialized XML text, which is turned into a list, so no further query
        /// per category is needed.
        /// </summary>
        public CommonServiceResponse<List<ForSaleCategoryViewModel>> GetForSaleCategorySubCategoryList()
        {
            logger.Info("Data Access Layer: GetForSaleCategorySubCategoryList function called.");
            var Response = new CommonServiceResponse<List<ForSaleCategoryViewModel>>();

            try
            {
                // The returned result can be enumerated only once, so it is read in the single
                // loop below and not stored for a second pass.
                var resultList = _dbContext.USP_GetCategorySubCategoryList();
                var lstForSaleCategoryViewModel = new List<ForSaleCategoryViewModel>();

                // A null result is reported as error 101. A non-null but empty result is a success
                // with an empty list.
                if (resultList != null)
                {
                    foreach (var item in resultList)
                    {

                        var FSCategoryItem = new ForSaleCategoryViewModel();
                        FSCategoryItem.CategoryID = item.CategoryId;
                        FSCategoryItem.CategoryName = item.CategoryName;
                        FSCategoryItem.IconURL = Convert.ToString(item.IconURL);

                        var lstFSSubCategories = new List<ForSaleSubCategoryViewModel>();
                        // A category with no subcategory text gets an empty list rather than null,
                        // so callers can iterate SubCategories without a null check.
                        if (!string.IsNullOrEmpty(item.SubCategories))
                        {
                            // The column holds a serialized list of ForSaleSubCategoryViewModel
                            // elements. If deserializing one category throws, the catch below
                            // fails the whole call, not just that category.
                            lstFSSubCategories = GenericSerializer.XMLDeserializer<List<ForSaleSubCategoryViewModel>>(Convert.ToString(item.SubCategories));
                        }
                        FSCategoryItem.SubCategories = lstFSSubCategories;

                        lstForSaleCategoryViewModel.Add(FSCategoryItem);
                    }
                    // Return success
                    Response.Result = 1;
                    Response.Result_value = new List<ForSaleCategoryViewModel>();
                    // Result_value ends as the list built in the loop, in the order the procedure
                    // returned the categories.
                    Response.Result_value = lstForSaleCategoryViewModel;
                }
                else
                {
                    // Return Error result value.
                    Response.Result = 0;
                    // Uses the same code 101 and text as the catch block, so callers see one error
                    // whether the result was null or an exception occurred.
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = 101,
                        ErrorText = "Error in fetching forsale category and sub category."
                    };
                }
            }
            catch (Exception ex)
            {
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching forsale category and sub category."
                };

                // The exception is only logged; callers receive the fixed error above and never
                // see the exception itself.
                logger.Error(ex);
            }

            return Response;
        }

        /// <summary>
        /// Returns one page of the given user's own listings. The procedure receives UserId and
        /// _Request.PageIndex, and fills the page-size and total-record outputs.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>> GetUserEquipmentList(CommonPagingFilterRequest<EquipmentFilterRequest> _Request, Int64 UserId)
        {
            logger.Info("Method started, User Id: " + UserId);

            var Response = new CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>>();
            try
            {
                // The ObjectParameter name must match the procedure's PageSize parameter. Its
                // value is the number of records per page and is copied into RecordsPerPage after
                // the rows are read.
                var outTotalCount = new ObjectParameter("PageSize", typeof(int));
                // Receives the total row count across all pages. For example, TotalRecords 45 with
                // RecordsPerPage 20 spans 3 pages, the last holding 5 rows.
                var outTotalRecord = new ObjectParameter("TotalRecords", typeof(int));

                // The command runs here, and rows are read from the open result as the loop below
                // pulls them.
                var ResponseResult = _dbContext.USP_GetUserEquipmentList(UserId,
                                                                        _Request.PageIndex,
                                                                        outTotalCount,
                                                                        outTotalRecord);
                // When the result is null, nothing is set on the response, so the caller receives
                // it exactly as it was constructed.
                if (ResponseResult != null)
                {
                    List<EquipmentViewModel> lstEquipment = new List<EquipmentViewModel>();

                    logger.Info("Foreach function going to start");
                    // Each row becomes one EquipmentViewModel. An exception on any row discards
                    // the rows already mapped and returns error 101 instead of a partial page.
                    foreach (var item in ResponseResult)
                    {
                        EquipmentViewModel Equipment = new EquipmentViewModel();
                        Equipment.EquipmentId = item.EquipmentId;
                        // Convert.ToInt32 maps a null column to 0, so a missing category or
                        // subcategory id shows up as 0 instead of throwing.
                        Equipment.CategoryId = Convert.ToInt32(item.CategoryId);
                        Equipment.Category = Convert.ToString(item.CategoryName);
                        Equipment.SubCategoryId = Convert.ToInt32(item.SubCategoryId);
                        Equipment.SubCategory = Convert.ToString(item.SubCategoryName);
                        Equipment.Title = item.Title;
                        // Price, shipping and tax all use the row's single CurrencyId. Casting an
                        // integer to CurrenyCodes does not check that the value is a defined
                        // member, so an unknown id passes through as a bare numeric enum value.
                        Equipment.Price = new Money(item.Price, (CurrenyCodes)item.CurrencyId);
                        Equipment.ShippingCharge = new Money(item.ShippingCharge, (CurrenyCodes)item.CurrencyId);
                        Equipment.Tax = new Money(item.Tax, (CurrenyCodes)item.CurrencyId);
                        // CreatedDate goes through Convert.ToInt32, which turns a null into 0.
                        // ModifiedDate is copied as it comes.
                        Equipment.CreatedDate = Convert.ToInt32(item.CreatedDate);
                        Equipment.ModifiedDate = item.ModifiedDate;
                        // Latitude and Logitude are nullable, and .Value requires both to be
                        // present. A row without coordinates throws InvalidOperationException,
                        // which fails the whole page with code 101.
                        Equipment.ItemLatitude = item.Latitude.Value;
                        Equipment.ItemLogitude = item.Logitude.Value;

                        var lstEquipmentImage = new List<MediaViewModel>();
                        // Rows with no media text get an empty image list rather than null.
                        if (!string.IsNullOrEmpty(item.Media))
                        {
                            // The Media column holds a serialized list of MediaViewModel entries
                            // for this listing.
                            lstEquipmentImage = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(Convert.ToString(item.Media));
                        }
                        Equipment.EquipmentImageList = lstEquipmentImage;

                        // The location repeats the row's coordinates, so ItemLatitude/ItemLogitude
                        // and ItemLocation always agree. Null ids in the row become 0 through
                        // Convert.
                        Equipment.ItemLocation = new UserLocationViewModel
                        {
                            AddressID = Convert.ToInt64(item.LocationId),
                            CountryID = Convert.ToInt32(item.CountryId),
                            CountryName = item.CountryName,
                            StateID = Convert.ToInt32(item.StateId),
                            StateName = item.StateName,
                            CityID = Convert.ToInt32(item.CityId),
                            City = item.City,
                            Street = item.Street,
                            Zip = item.Zip,
                            Latitude = item.Latitude.Value,
                            Logitude = item.Logitude.Value
                        };
                        // Carries the id of the email contact record chosen for the listing
                        // together with its address. A null id becomes 0.
                        Equipment.ItemEmailDetail = new UserEmailIdViewModel
                        {
                            EmailAddressID = Convert.ToInt64(item.EmailContactDetailId),
                            EmailAddress = item.EmailAddress
                        };
                        // Same shape for the phone contact: a null PhoneContactDetailId becomes 0,
                        // and PhoneNo is copied as it is.
                        Equipment.ItemPhoneDetail = new UserPhoneViewModel
                        {
                            PhoneID = Convert.ToInt64(item.PhoneContactDetailId),
                            PhoneNumber = item.PhoneNo
                        };

                        Equipment.OwnerId = Convert.ToInt64(item.UserId);
                        Equipment.Description = item.Description;
                        // A null Publish flag is reported as 0. MakeEquipmentPublishUnPublish also
                        // treats any request value other than 1 as unpublished.
                        if (item.Publish != null)
                        {
                            Equipment.Publish = Convert.ToInt32(item.Publish);
                        }
                        else
                        {
                            Equipment.Publish = 0;
                        }
                        // Convert.ToSingle turns a null average into 0.
                        Equipment.OwnerRating = Convert.ToSingle(item.AvgRating);

                        // UserRating keeps the view model's default when the column is empty.
                        // Otherwise the text is deserialized as a list and only its first entry is
                        // kept, so the text must hold at least one rating or indexing [0] throws
                        // and the page fails with code 101.
                        if (!String.IsNullOrEmpty(item.UserRating))
                        {
                            Equipment.UserRating = (GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(item.UserRating)))[0];
                        }

                        // A null FavouriteId becomes 0.
                        Equipment.FavouriteId = Convert.ToInt64(item.FavouriteId);

                        lstEquipment.Add(Equipment);
                    }

                    // Result is set to 1 only after every row has been mapped, so a failure
                    // mid-loop never leaves a success flag behind.
                    Response.Result = 1;
                    Response.Result_value = new CommonPagingResultContainer<List<EquipmentViewModel>>();
                    Response.Result_value.SearchResult = lstEquipment;
                    Response.Result_value.PageIndex = _Request.PageIndex;
                    // The output parameters are read after the loop because Entity Framework fills
                    // a procedure's output values only once its result reader has been fully
                    // consumed. Reading them before the foreach would not give the procedure's
                    // values.
                    Response.Result_value.RecordsPerPage = Convert.ToInt32(outTotalCount.Value);
                    Response.Result_value.TotalRecords = Convert.ToInt32(outTotalRecord.Value);
                }

            }
            catch (Exception ex)
            {
                // Any failure, including a null coordinate or an empty rating list in one row,
                // ends here with the fixed text.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching data."
                };
            }

            return Response;
        }

        /// <summary>
        /// Creates a listing through USP_CreateEquipment and returns the new id. The procedure
        /// reports its own failures through the ErrorCode and ErrorText outputs, while exceptions
        /// get the fixed code 101 below.
        /// </summary>
        public CommonServiceResponse<Int64> AddEquipment(AddUpdateEquipmentViewModel _Request, Int64 UserId, string IPAddress)
        {
            logger.Info("Data Access Layer: AddEquipment function called.");
            var Response = new CommonServiceResponse<Int64>();


            try
            {
                // Filled with the new equipment id. Only a value above 0 is treated as success.
                var outResult = new ObjectParameter("EquipmentID", typeof(Int64));
                var outErrorCode = new ObjectParameter("ErrorCode", typeof(Int32));
                var outErrorText = new ObjectParameter("ErrorText", typeof(string));

                // Category ids are cast to long and the three amounts to double to fit the
                // procedure's parameters. The caller's IPAddress is passed along with the user id.
                _dbContext.USP_CreateEquipment(UserId,
                                            _Request.Title,
                                            _Request.Description,
                                            (long)_Request.CategoryId,
                                            (long)_Request.SubCategoryId,
                                            _Request.EmailContactId,
                                            _Request.PhoneContactId,
                                            _Request.LocationId,
                                            (double)_Request.EquipmentPrice,
                                            (double)_Request.ShippingCharges,
                                            (double)_Request.TaxCharges,
                                            _Request.CurrencyId,
                                            IPAddress,
                                            outResult,
                                            outErrorCode,
                                            outErrorText);

                // Example: an output of 57 gives Result 1 with Result_value 57. An output of 0
                // falls to the else branch and returns the procedure's own code and text.
                if (Convert.ToInt64(outResult.Value) > 0)
                {
                    Response.Result = 1;
                    Response.Result_value = Convert.ToInt64(outResult.Value);
                }
                else
                {
                    Response.Result = 0;
                    // Code and text come straight from the procedure's outputs, unlike the fixed
                    // 101 used in the catch block.
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = Convert.ToInt32(outErrorCode.Value),
                        ErrorText = Convert.ToString(outErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                // Logged before the fixed response is built; the procedure's outputs are not
                // consulted on this path.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in adding equipment."
                };
            }

            return Response;
        }

        /// <summary>
        /// Updates an existing listing identified by _Request.EquipmentId for the given UserId. On
        /// success the response echoes the request's id rather than reading one back from the
        /// procedure.
        /// </summary>
        public CommonServiceResponse<Int64> UpdateEquipment(AddUpdateEquipmentViewModel _Request, Int64 UserId)
        {
            logger.Info("Data Access Layer: UpdateEquipment function called.");
            CommonServiceResponse<Int64> Response = new CommonServiceResponse<long>();

            try
            {
                // Holds the procedure's success indicator. Any value above 0 counts as success:
                // for example, 1 succeeds and 0 returns the procedure's ErrorCode and ErrorText.
                var result = new ObjectParameter("Result", typeof(Int64));
                var outErrorCode = new ObjectParameter("ErrorCode", typeof(Int32));
                var outErrorText = new ObjectParameter("ErrorText", typeof(string));

                // Takes the same fields and casts as AddEquipment, plus EquipmentId and without an
                // IP address. The three output parameters come last.
                _dbContext.USP_UpdateEquipmentDetails(UserId, _Request.EquipmentId, _Request.Title, _Request.Description, (long)_Request.CategoryId, (long)_Request.SubCategoryId, _Request.EmailContactId, _Request.PhoneContactId, _Request.LocationId, (double)_Request.EquipmentPrice, (double)_Request.ShippingCharges, (double)_Request.TaxCharges, _Request.CurrencyId, result, outErrorCode, outErrorText);

                if (Convert.ToInt32(result.Value) > 0)
                {
                    Response.Result = 1;
                    // The id returned is the one the caller sent, so the result cannot differ from
                    // the request.
                    Response.Result_value = _Request.EquipmentId;
                }
                else
                {
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = Convert.ToInt32(outErrorCode.Value),
                        ErrorText = Convert.ToString(outErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                // Failures that throw, such as a null _Request, end here with code 101 and a fixed
                // update message.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in updating equipment."
                };
            }
            return Response;
        }

        /// <summary>
        /// Sets one listing's publish state. A request Publish of 1 means publish; every other
        /// value, including 0, 2 or -1, unpublishes.
        /// </summary>
        public CommonServiceResponse<bool> MakeEquipmentPublishUnPublish(MakePublishUnPublishRequest _Request, Int64 UserId)
        {
            logger.Info("Data Access Layer: MakeEquipmentPublishUnPublish function called.");
            CommonServiceResponse<bool> Response = new CommonServiceResponse<bool>();

            try
            {
                // The integer flag from the request is reduced to the bool the procedure takes.
                bool isPublish = false;
                if (_Request.Publish == 1)
                {
                    isPublish = true;
                }
                else {
                    isPublish = false;
                }

                // The procedure's return is converted to an integer and must be above 0. A result
                // of 0 gives code 101 with a fixed text, with no detail from the procedure.
                if (Convert.ToInt32(_dbContext.USP_UpdateEquipmentPublishInfo(UserId, _Request.ModuleId, isPublish)) > 0)
                {
                    Response.Result = 1;
                    Response.Result_value = true;
                }
                else
                {
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = 101,
                        ErrorText = "Error in updating equipment publish detail."
                    };
                }

            }
            catch (Exception ex)
            {
                // Exceptions and a zero result produce the same code and text, so callers cannot
                // tell them apart.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in updating equipment publish detail."
                };
            }

            return Response;
        }

        /// <summary>
        /// Returns a page of listings for buyers, narrowed by category, subcategories and the
        /// buyer's coordinates. Unlike GetUserEquipmentList, each item here also carries OwnerName.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>> GetBuyItEquipmentList(CommonPagingFilterRequest<EquipmentFilterRequest> _Request, Int64 UserId)
        {
            logger.Info("Data Access Layer: GetBuyItEquipmentList function called.");
            var Response = new CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>>();
            try
            {
                var outTotalCount = new ObjectParameter("PageSize", typeof(int));
                var outTotalRecord = new ObjectParameter("TotalRecords", typeof(int));

                var subCategoryListString = string.Empty;

                // Subcategory ids are sent as one comma-separated string: for example, [3, 7, 12]
                // becomes "3,7,12", and an empty list becomes an empty string. Filter, its
                // SubCategoryId list and UserLocation must be non-null, or the call fails with
                // code 101.
                subCategoryListString = string.Join(",", _Request.Filter.SubCategoryId.Select(n => n.ToString()).ToArray());

                // The buyer's latitude and longitude are passed as given, and the page index
                // selects which page the procedure returns.
                var ResponseResult = _dbContext.USP_GetBuyItEquipmentList(UserId,
                                                                            _Request.Filter.CategoryId,
                                                                            subCategoryListString,
                                                                            _Request.Filter.UserLocation.Latitude,
                                                                            _Request.Filter.UserLocation.Longitude,
                                                                            _Request.PageIndex,
                                                                            outTotalCount,
                                                                            outTotalRecord);

                // As in the other paged lists, a null result leaves the response unset rather than
                // reporting an error.
                if (ResponseResult != null)
                {
                    List<EquipmentViewModel> lstEquipment = new List<EquipmentViewModel>();

                    logger.Info("Foreach function going to start");
                    // The mapping matches GetUserEquipmentList field for field, apart from the
                    // date conversions and the added OwnerName.
                    foreach (var item in ResponseResult)
                    {
                        EquipmentViewModel Equipment = new EquipmentViewModel();
                        Equipment.EquipmentId = item.EquipmentId;
                        Equipment.CategoryId = Convert.ToInt32(item.CategoryId);
                        Equipment.Category = Convert.ToString(item.CategoryName);
                        Equipment.SubCategoryId = Convert.ToInt32(item.SubCategoryId);
                        Equipment.SubCategory = Convert.ToString(item.SubCategoryName);
                        Equipment.Title = item.Title;
                        Equipment.Price = new Money(item.Price, (CurrenyCodes)item.CurrencyId);
                        Equipment.ShippingCharge = new Money(item.ShippingCharge, (CurrenyCodes)item.CurrencyId);
                        Equipment.Tax = new Money(item.Tax, (CurrenyCodes)item.CurrencyId);
                        // Here CreatedDate is copied directly, while ModifiedDate goes through
                        // Convert.ToInt32, which turns a null into 0.
                        Equipment.CreatedDate = item.CreatedDate;
                        Equipment.ModifiedDate = Convert.ToInt32(item.ModifiedDate);
                        // Rows without coordinates throw at .Value and fail the whole page, just
                        // as in the user's own list.
                        Equipment.ItemLatitude = item.Latitude.Value;
                        Equipment.ItemLogitude = item.Logitude.Value;

                        var lstEquipmentImage = new List<MediaViewModel>();
                        if (!string.IsNullOrEmpty(item.Media))
                        {
                            lstEquipmentImage = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(Convert.ToString(item.Media));
                        }
                        Equipment.EquipmentImageList = lstEquipmentImage;
                        // Each assignment reads only the current row, so its position before or
                        // after the location block does not change the result.
                        Equipment.OwnerRating = Convert.ToSingle(item.AvgRating);
                        Equipment.ItemLocation = new UserLocationViewModel
                        {
                            AddressID = Convert.ToInt64(item.LocationId),
                            CountryID = Convert.ToInt32(item.CountryId),
                            CountryName = item.CountryName,
                            StateID = Convert.ToInt32(item.StateId),
                            StateName = item.StateName,
                            CityID = Convert.ToInt32(item.CityId),
                            City = item.City,
                            Street = item.Street,
                            Zip = item.Zip,
                            Latitude = item.Latitude.Value,
                            Logitude = item.Logitude.Value
                        };
                        Equipment.ItemEmailDetail = new UserEmailIdViewModel
                        {
                            EmailAddressID = Convert.ToInt64(item.EmailContactDetailId),
                            EmailAddress = item.EmailAddress
                        };
                        Equipment.ItemPhoneDetail = new UserPhoneViewModel
                        {
                            PhoneID = Convert.ToInt64(item.PhoneContactDetailId),
                            PhoneNumber = item.PhoneNo
                        };

                        Equipment.OwnerId = Convert.ToInt64(item.UserId);
                        // OwnerName is filled from the row's UserName column.
                        Equipment.OwnerName = Convert.ToString(item.UserName);
                        Equipment.Description = item.Description;
                        if (item.Publish != null)
                        {
                            Equipment.Publish = Convert.ToInt32(item.Publish);
                        }
                        else
                        {
                            Equipment.Publish = 0;
                        }

                        // As elsewhere, only the first deserialized rating is kept, and an empty
                        // list in non-empty text fails the page.
                        if (!String.IsNullOrEmpty(item.UserRating))
                        {
                            Equipment.UserRating = (GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(item.UserRating)))[0];
                        }

                        Equipment.FavouriteId = Convert.ToInt64(item.FavouriteId);

                        lstEquipment.Add(Equipment);
                    }

                    Response.Result = 1;
                    Response.Result_value = new CommonPagingResultContainer<List<EquipmentViewModel>>();
                    Response.Result_value.SearchResult = lstEquipment;
                    Response.Result_value.PageIndex = _Request.PageIndex;
                    // Read after the loop for the same reason as in GetUserEquipmentList: output
                    // values become available only once the rows are consumed.
                    Response.Result_value.RecordsPerPage = Convert.ToInt32(outTotalCount.Value);
                    Response.Result_value.TotalRecords = Convert.ToInt32(outTotalRecord.Value);
                }

            }
            catch (Exception ex)
            {
                // Any mapping failure for a single row discards the whole page and returns this
                // fixed error.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching data."
                };
            }

            return Response;
        }

        /// <summary>
        /// Uses the same row mapping as GetBuyItEquipmentList, but the procedure also receives a
        /// postal code, a minimum seller rating, a price range and two sort orders.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>> GetBuyItEquipmentListFilter(CommonPagingFilterRequest<EquipmentFilterRequest> _Request, Int64 UserId)
        {
            logger.Info("Data Access Layer: GetBuyItEquipmentListFilter function called.");
            var Response = new CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>>();
            try
            {
                var outTotalCount = new ObjectParameter("PageSize", typeof(int));
                var outTotalRecord = new ObjectParameter("TotalRecords", typeof(int));

                var subCategoryListString = string.Empty;

                // Built the same way as the unfiltered list: [5] becomes "5", and [5, 9] becomes
                // "5,9".
                subCategoryListString = string.Join(",", _Request.Filter.SubCategoryId.Select(n => n.ToString()).ToArray());

                // The MinimumPrice and MaximumPrice amounts are cast to int, which drops any
                // fraction toward zero: for example, 49.99 becomes 49 and 150.50 becomes 150. Both
                // prices must be non-null. The sort choices are sent as their enum integer values.
                var ResponseResult = _dbContext.USP_GetBuyItEquipmentList_Filter(UserId,
                                                                                _Request.Filter.CategoryId,
                                                                                subCategoryListString,
                                                                                _Request.Filter.PostalCode,
                                                                                _Request.Filter.SellerRating,
                                                                                (int)_Request.Filter.MinimumPrice.Amount,
                                                                                (int)_Request.Filter.MaximumPrice.Amount,
                                                                                (int)_Request.Filter.SortEquipmentAgeBy,
                                                                                (int)_Request.Filter.SortPriceBy,
                                                                                _Request.Filter.UserLocation.Latitude,
                                                                                _Request.Filter.UserLocation.Longitude,
                                                                                _Request.PageIndex,
                                                                                outTotalCount,
                                                                                outTotalRecord);

                // A null result again leaves the response untouched, with Result and Result_value
                // as constructed.
                if (ResponseResult != null)
                {
                    List<EquipmentViewModel> lstEquipment = new List<EquipmentViewModel>();

                    logger.Info("Foreach function going to start");
                    // Each item gets category, pricing, dates, coordinates, media, owner, contact,
                    // publish and rating fields, copied exactly as in GetBuyItEquipmentList.
                    foreach (var item in ResponseResult)
                    {
                        EquipmentViewModel Equipment = new EquipmentViewModel();
                        Equipment.EquipmentId = item.EquipmentId;
                        Equipment.CategoryId = Convert.ToInt32(item.CategoryId);
                        Equipment.Category = Convert.ToString(item.CategoryName);
                        Equipment.SubCategoryId = Convert.ToInt32(item.SubCategoryId);
                        Equipment.SubCategory = Convert.ToString(item.SubCategoryName);
                        Equipment.Title = item.Title;
                        Equipment.Price = new Money(item.Price, (CurrenyCodes)item.CurrencyId);
                        Equipment.ShippingCharge = new Money(item.ShippingCharge, (CurrenyCodes)item.CurrencyId);
                        Equipment.Tax = new Money(item.Tax, (CurrenyCodes)item.CurrencyId);
                        Equipment.CreatedDate = item.CreatedDate;
                        // Convert.ToInt32 turns a null ModifiedDate into 0. CreatedDate above is
                        // taken as it is.
                        Equipment.ModifiedDate = Convert.ToInt32(item.ModifiedDate);
                        Equipment.ItemLatitude = item.Latitude.Value;
                        Equipment.ItemLogitude = item.Logitude.Value;

                        var lstEquipmentImage = new List<MediaViewModel>();
                        if (!string.IsNullOrEmpty(item.Media))
                        {
                            // Media text is deserialized into the image list only when present;
                            // otherwise the list stays empty.
                            lstEquipmentImage = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(Convert.ToString(item.Media));
                        }
                        Equipment.EquipmentImageList = lstEquipmentImage;
                        Equipment.OwnerRating = Convert.ToSingle(item.AvgRating);
                        Equipment.ItemLocation = new UserLocationViewModel
                        {
                            AddressID = Convert.ToInt64(item.LocationId),
                            CountryID = Convert.ToInt32(item.CountryId),
                            CountryName = item.CountryName,
                            StateID = Convert.ToInt32(item.StateId),
                            StateName = item.StateName,
                            CityID = Convert.ToInt32(item.CityId),
                            City = item.City,
                            Street = item.Street,
                            Zip = item.Zip,
                            Latitude = item.Latitude.Value,
                            Logitude = item.Logitude.Value
                        };
                        Equipment.ItemEmailDetail = new UserEmailIdViewModel
                        {
                            EmailAddressID = Convert.ToInt64(item.EmailContactDetailId),
                            EmailAddress = item.EmailAddress
                        };
                        Equipment.ItemPhoneDetail = new UserPhoneViewModel
                        {
                            PhoneID = Convert.ToInt64(item.PhoneContactDetailId),
                            PhoneNumber = item.PhoneNo
                        };

                        Equipment.OwnerId = Convert.ToInt64(item.UserId);
                        Equipment.OwnerName = Convert.ToString(item.UserName);
                        Equipment.Description = item.Description;
                        if (item.Publish != null)
                        {
                            Equipment.Publish = Convert.ToInt32(item.Publish);
                        }
                        else
                        {
                            Equipment.Publish = 0;
                        }

                        if (!String.IsNullOrEmpty(item.UserRating))
                        {
                            // The first rating in the deserialized list becomes UserRating. The
                            // text must contain at least one entry, or the page fails.
                            Equipment.UserRating = (GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(item.UserRating)))[0];
                        }

                        Equipment.FavouriteId = Convert.ToInt64(item.FavouriteId);

                        lstEquipment.Add(Equipment);
                    }

                    Response.Result = 1;
                    Response.Result_value = new CommonPagingResultContainer<List<EquipmentViewModel>>();
                    Response.Result_value.SearchResult = lstEquipment;
                    Response.Result_value.PageIndex = _Request.PageIndex;
                    // Page size and total records are read from the outputs after enumeration;
                    // reading them earlier would not give the procedure's values.
                    Response.Result_value.RecordsPerPage = Convert.ToInt32(outTotalCount.Value);
                    Response.Result_value.TotalRecords = Convert.ToInt32(outTotalRecord.Value);
                }

            }
            catch (Exception ex)
            {
                // The fixed 101 message does not distinguish a bad filter from a failing row.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching data."
                };
            }

            return Response;
        }

        /// <summary>
        /// Returns only the description text for one listing. The procedure yields a single-column
        /// result, and the first row is used.
        /// </summary>
        public CommonServiceResponse<string> GetEquipmentDescription(ModuleIdRequestModel _Request, Int64 UserId)
        {
            logger.Info("Data Access Layer: GetEquipmentDescription function called.");
            CommonServiceResponse<string> Response = new CommonServiceResponse<string>();

            try
            {
                // FirstOrDefault gives null when no row comes back. The next line turns that into
                // an empty string, so an unknown ModuleId still reports success with "".
                var ResultString = _dbContext.USP_GetEquipmentDescription(UserId, _Request.ModuleId).FirstOrDefault();

                Response.Result = 1;
                // Result is 1 whenever the procedure call does not throw, whatever text comes
                // back.
                Response.Result_value = Convert.ToString(ResultString) ?? "";
            }
            catch (Exception ex)
            {
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching description."
                };
                // Logged after the response is filled, as in the category list method.
                logger.Error(ex);
            }
            return Response;
        }

        /// <summary>
        /// Returns a listing's description together with the rating the procedure returns for this
        /// user and listing, if any.
        /// </summary>
        public CommonServiceResponse<EquipmentOtherDetialViewModel> GetEquipmentOtherDetail(ModuleIdRequestModel _Request, Int64 UserId)
        {
            logger.Info("Data Access Layer: GetEquipmentOtherDetail function called.");
            CommonServiceResponse<EquipmentOtherDetialViewModel> Response = new CommonServiceResponse<EquipmentOtherDetialViewModel>();

            try
            {
                // If no row comes back, ResultTable is null and the next line throws, so an
                // unknown listing ends in code 101 rather than an empty result.
                var ResultTable = _dbContext.USP_GetEquipmentOtherDetails(UserId, _Request.ModuleId).FirstOrDefault();

                EquipmentOtherDetialViewModel obj = new EquipmentOtherDetialViewModel();

                obj.EquipmentDescription = ResultTable.Description;
                // A RatingId above 0 means the row carries a rating. The rating is tagged with the
                // ForSale_Item module and the requested ModuleId, and null rating fields become 0
                // or empty through Convert.
                if (ResultTable.RatingId > 0)
                {
                    obj.UserRating = new RatingViewModel
                    {
                        RatingId = ResultTable.RatingId,
                        Rating = Convert.ToInt32(ResultTable.Rating),
                        RatingTitle = Convert.ToString(ResultTable.RatingTitle),
                        Module = CMModules.ForSale_Item,
                        RatingDescription = Convert.ToString(ResultTable.RatingDescription),
                        ModuleId = _Request.ModuleId,
                        CreatedDate = Convert.ToInt32(ResultTable.CreatedDate),
                        ModifiedDate = Convert.ToInt32(ResultTable.ModifiedDate)
                    };
                }
                else
                {
                    // Without a rating, a placeholder with zero ids, zero dates and empty text is
                    // returned instead of null, so callers can always read UserRating. Its
                    // ModuleId is 0, not the requested id.
                    obj.UserRating = new RatingViewModel
                    {
                        RatingId = 0,
                        Rating = 0,
                        RatingTitle = string.Empty,
                        Module = CMModules.ForSale_Item,
                        RatingDescription = string.Empty,
                        ModuleId = 0,
                        CreatedDate = 0,
                        ModifiedDate = 0
                    };
                }
                // Success is reported in both branches once the description and the rating are
                // set.
                Response.Result = 1;
                Response.Result_value = obj;

            }
            catch (Exception ex)
            {
                // Reached for a missing row as well as for database errors; both use this text.
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching equipment details."
                };
                logger.Error(ex);
            }

            return Response;
        }

        /// <summary>
        /// Returns a page of listings from USP_GetSellerAllEquipmentList. The procedure receives
        /// the caller's UserId, _Request.Filter.ModuleId and the page index, so Filter must be
        /// non-null.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>> GetAllEquipmentOfSeller(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, Int64 UserId)
        {
            logger.Info("Data Access Layer: GetAllEquipmentOfSeller function called.");
            var Response = new CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>>();

            try
            {
                // Same output pair as the other paged lists: the page size and the total across
                // all pages.
                var outTotalCount = new ObjectParameter("PageSize", typeof(int));
                var outTotalRecord = new ObjectParameter("TotalRecords", typeof(int));

                var ResponseResult = _dbContext.USP_GetSellerAllEquipmentList(UserId,
                                                                            _Request.Filter.ModuleId,
                                                                            _Request.PageIndex,
                                                                            outTotalCount,
                                                                            outTotalRecord);
                // A null result leaves the response as constructed.
                if (ResponseResult != null)
                {
                    List<EquipmentViewModel> lstEquipment = new List<EquipmentViewModel>();

                    logger.Info("Foreach function going to start");
                    // Uses the same per-row mapping as GetUserEquipmentList, with OwnerName added.
                    foreach (var item in ResponseResult)
                    {
                        EquipmentViewModel Equipment = new EquipmentViewModel();
                        Equipment.EquipmentId = item.EquipmentId;
                        Equipment.CategoryId = Convert.ToInt32(item.CategoryId);
                        Equipment.Category = Convert.ToString(item.CategoryName);
                        Equipment.SubCategoryId = Convert.ToInt32(item.SubCategoryId);
                        Equipment.SubCategory = Convert.ToString(item.SubCategoryName);
                        Equipment.Title = item.Title;
                        Equipment.Price = new Money(item.Price, (CurrenyCodes)item.CurrencyId);
                        Equipment.ShippingCharge = new Money(item.ShippingCharge, (CurrenyCodes)item.CurrencyId);
                        Equipment.Tax = new Money(item.Tax, (CurrenyCodes)item.CurrencyId);
                        // Null CreatedDate becomes 0 through Convert.ToInt32, while ModifiedDate
                        // is copied directly, as in GetUserEquipmentList.
                        Equipment.CreatedDate = Convert.ToInt32(item.CreatedDate);
                        Equipment.ModifiedDate = item.ModifiedDate;
                        Equipment.ItemLatitude = item.Latitude.Value;
                        Equipment.ItemLogitude = item.Logitude.Value;

                        var lstEquipmentImage = new List<MediaViewModel>();
                        if (!string.IsNullOrEmpty(item.Media))
                        {
                            lstEquipmentImage = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(Convert.ToString(item.Media));
                        }
                        Equipment.EquipmentImageList = lstEquipmentImage;

                        Equipment.OwnerRating = Convert.ToSingle(item.AvgRating);

                        Equipment.ItemLocation = new UserLocationViewModel
                        {
                            AddressID = Convert.ToInt64(item.LocationId),
                            CountryID = Convert.ToInt32(item.CountryId),
                            CountryName = item.CountryName,
                            StateID = Convert.ToInt32(item.StateId),
                            StateName = item.StateName,
                            CityID = Convert.ToInt32(item.CityId),
                            City = item.City,
                            Street = item.Street,
                            Zip = item.Zip,
                            Latitude = item.Latitude.Value,
                            Logitude = item.Logitude.Value
                        };
                        Equipment.ItemEmailDetail = new UserEmailIdViewModel
                        {
                            EmailAddressID = Convert.ToInt64(item.EmailContactDetailId),
                            EmailAddress = item.EmailAddress
                        };
                        Equipment.ItemPhoneDetail = new UserPhoneViewModel
                        {
                            PhoneID = Convert.ToInt64(item.PhoneContactDetailId),
                            PhoneNumber = item.PhoneNo
                        };

                        Equipment.OwnerId = Convert.ToInt64(item.UserId);
                        Equipment.OwnerName = Convert.ToString(item.UserName);
                        Equipment.Description = item.Description;
                        if (item.Publish != null)
                        {
                            Equipment.Publish = Convert.ToInt32(item.Publish);
                        }
                        else
                        {
                            Equipment.Publish = 0;
                        }

                        if (!String.IsNullOrEmpty(item.UserRating))
                        {
                            // Only the first deserialized rating is kept, so non-empty text must
                            // hold at least one rating.
                            Equipment.UserRating = (GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(item.UserRating)))[0];
                        }

                        Equipment.FavouriteId = Convert.ToInt64(item.FavouriteId);

                        lstEquipment.Add(Equipment);
                    }

                    Response.Result = 1;
                    Response.Result_value = new CommonPagingResultContainer<List<EquipmentViewModel>>();
                    Response.Result_value.SearchResult = lstEquipment;
                    Response.Result_value.PageIndex = _Request.PageIndex;
                    // Read after the rows are consumed so that the procedure's output values are
                    // available.
                    Response.Result_value.RecordsPerPage = Convert.ToInt32(outTotalCount.Value);
                    Response.Result_value.TotalRecords = Convert.ToInt32(outTotalRecord.Value);
                }
            }
            catch (Exception ex)
            {
                // A single failing row returns this error for the whole page.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching data."
                };
            }
            return Response;
        }

        /// <summary>
        /// Loads one listing's full detail. Missing, deleted and unpublished listings all return
        /// the same code 112, so callers cannot tell them apart.
        /// </summary>
        public CommonServiceResponse<EquipmentViewModel> GetLastVisitEquipmentDetail(ModuleIdRequestModel _Request, Int64 UserId)
        {
            logger.Info("Data Access Layer: GetLastVisitEquipmentDetail function called.");
            CommonServiceResponse<EquipmentViewModel> Response = new CommonServiceResponse<EquipmentViewModel>();
            try
            {
                // Only the first row is used; a null result falls to the else branch at the end
                // with code 112.
                var ResultTable = _dbContext.USP_GetLastVisitEquipmentDetail(UserId, _Request.ModuleId).FirstOrDefault();

                if (ResultTable != null)
                {
                    // Created before the checks. If the listing is deleted or unpublished, it is
                    // discarded through an early return.
                    EquipmentViewModel Equipment = new EquipmentViewModel();

                    // Convert.ToBoolean treats a null IsDeleted as false, so only an explicit true
                    // hides the listing.
                    if (Convert.ToBoolean(ResultTable.IsDeleted) == true)
                    {
                        Response.Result = 0;
                        Response.Error_value = new CommonCustomError
                        {
                            ErrorCode = 112,
                            ErrorText = "Data not found."
                        };
                        // Returning from inside the try skips all mapping below while keeping the
                        // same response type.
                        return Response;
                    }

                    // A null Publish also converts to false and is rejected here, so only listings
                    // with a true or non-zero Publish value get past this point.
                    if (Convert.ToBoolean(ResultTable.Publish) == false)
                    {
                        Response.Result = 0;
                        Response.Error_value = new CommonCustomError
                        {
                            ErrorCode = 112,
                            ErrorText = "Data not found."
                        };
                        return Response;
                    }

                    Equipment.EquipmentId = ResultTable.EquipmentId;
                    Equipment.CategoryId = Convert.ToInt32(ResultTable.CategoryId);
                    Equipment.Category = Convert.ToString(ResultTable.CategoryName);
                    Equipment.SubCategoryId = Convert.ToInt32(ResultTable.SubCategoryId);
                    Equipment.SubCategory = Convert.ToString(ResultTable.SubCategoryName);
                    Equipment.Title = ResultTable.Title;
                    Equipment.Price = new Money(ResultTable.Price, (CurrenyCodes)ResultTable.CurrencyId);
                    Equipment.ShippingCharge = new Money(ResultTable.ShippingCharge, (CurrenyCodes)ResultTable.CurrencyId);
                    Equipment.Tax = new Money(ResultTable.Tax, (CurrenyCodes)ResultTable.CurrencyId);
                    // Both dates are copied without conversion in this method, unlike in the paged
                    // lists.
                    Equipment.CreatedDate = ResultTable.CreatedDate;
                    Equipment.ModifiedDate = ResultTable.ModifiedDate;
                    // Coordinates must be present here too: a null throws at .Value and yields
                    // code 101, not 112.
                    Equipment.ItemLatitude = ResultTable.Latitude.Value;
                    Equipment.ItemLogitude = ResultTable.Logitude.Value;

                    var lstEquipmentImage = new List<MediaViewModel>();
                    if (!string.IsNullOrEmpty(ResultTable.Media))
                    {
                        // The Media column is deserialized into the image list as in the paged
                        // lists.
                        lstEquipmentImage = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(Convert.ToString(ResultTable.Media));
                    }
                    Equipment.EquipmentImageList = lstEquipmentImage;

                    Equipment.OwnerRating = Convert.ToSingle(ResultTable.AvgRating);

                    Equipment.ItemLocation = new UserLocationViewModel
                    {
                        AddressID = Convert.ToInt64(ResultTable.LocationId),
                        CountryID = Convert.ToInt32(ResultTable.CountryId),
                        CountryName = ResultTable.CountryName,
                        StateID = Convert.ToInt32(ResultTable.StateId),
                        StateName = ResultTable.StateName,
                        CityID = Convert.ToInt32(ResultTable.CityId),
                        City = ResultTable.City,
                        Street = ResultTable.Street,
                        Zip = ResultTable.Zip,
                        Latitude = ResultTable.Latitude.Value,
                        Logitude = ResultTable.Logitude.Value
                    };
                    Equipment.ItemEmailDetail = new UserEmailIdViewModel
                    {
                        EmailAddressID = Convert.ToInt64(ResultTable.EmailContactDetailId),
                        EmailAddress = ResultTable.EmailAddress
                    };
                    Equipment.ItemPhoneDetail = new UserPhoneViewModel
                    {
                        PhoneID = Convert.ToInt64(ResultTable.PhoneContactDetailId),
                        PhoneNumber = ResultTable.PhoneNo
                    };

                    Equipment.OwnerId = Convert.ToInt64(ResultTable.UserId);
                    Equipment.OwnerName = Convert.ToString(ResultTable.UserName);
                    Equipment.Description = ResultTable.Description;
                    if (ResultTable.Publish != null)
                    {
                        Equipment.Publish = Convert.ToInt32(ResultTable.Publish);
                    }
                    else
                    {
                        Equipment.Publish = 0;
                    }

                    if (!String.IsNullOrEmpty(ResultTable.UserRating))
                    {
                        // The first deserialized rating becomes UserRating. An empty list in
                        // non-empty text throws and ends in code 101.
                        Equipment.UserRating = (GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(ResultTable.UserRating)))[0];
                    }

                    Equipment.FavouriteId = Convert.ToInt64(ResultTable.FavouriteId);

                    // Success is set only after the full view model, including contact and rating
                    // details, is built.
                    Response.Result = 1;
                    Response.Result_value = Equipment;
                }
                else
                {
                    // No row for this user and ModuleId gives the same 112 "Data not found." as a
                    // deleted or unpublished listing.
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = 112,
                        ErrorText = "Data not found."
                    };
                }


            }
            catch (Exception ex)
            {
                // Exceptions use code 101, so 101 means a failure and 112 means no visible
                // listing.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching data."
                };
            }


            return Response;
        }

        /// <summary>
        /// Adds a listing to the user's favourites. The ID output must be above 0 for success;
        /// otherwise the procedure's ErrorCode and ErrorText are returned.
        /// </summary>
        public CommonServiceResponse<Int64> AddEquipmentToFavouriteList(ModuleIdRequestModel _Request, Int64 UserId, string IPAddress)
        {
            logger.Info("Data Access Layer: AddEquipmentToFavouriteList function called.");
            var Response = new CommonServiceResponse<Int64>();

            try
            {
                // Named ID to match the procedure's output parameter. Its value is returned as
                // Result_value on success.
                var outResult = new ObjectParameter("ID", typeof(Int64));
                var outErrorCode = new ObjectParameter("ErrorCode", typeof(Int32));
                var outErrorText = new ObjectParameter("ErrorText", typeof(string));

                // The listing is identified by _Request.ModuleId, and the caller's IPAddress is
                // passed along.
                _dbContext.USP_AddEquipmentInFavouriteList(UserId,
                                                            _Request.ModuleId,
                                                            IPAddress,
                                                            outResult,
                                                            outErrorCode,
                                                            outErrorText);

                // Example: an ID output of 12 gives Result 1 with Result_value 12. An output of 0
                // returns the procedure's own code and text.
                if (Convert.ToInt64(outResult.Value) > 0)
                {
                    Response.Result = 1;
                    Response.Result_value = Convert.ToInt64(outResult.Value);
                }
                else
                {
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = Convert.ToInt32(outErrorCode.Value),
                        ErrorText = Convert.ToString(outErrorText.Value)
                    };
                }
            }
            catch (Exception ex)
            {
                // Exceptions use the fixed code 101, never the procedure's outputs.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in adding to favorite list."
                };
            }

            return Response;
        }

        /// <summary>
        /// Removes a listing from the user's favourites. The listing is identified by
        /// _Request.ModuleId.
        /// </summary>
        public CommonServiceResponse<bool> RemoveEquipmentFromFavouriteList(ModuleIdRequestModel _Request, Int64 UserId)
        {
            logger.Info("Data Access Layer: RemoveEquipmentFromFavouriteList function called.");
            CommonServiceResponse<bool> Response = new CommonServiceResponse<bool>();

            try
            {
                // The converted procedure result must be above 0. A result of 0 gives code 101
                // with a fixed text, the same code as an exception.
                if (Convert.ToInt32(_dbContext.USP_RemoveEquipmentFromUserFavouriteList(UserId, _Request.ModuleId)) > 0)
                {
                    Response.Result = 1;
                    Response.Result_value = true;
                }
                else
                {
                    Response.Result = 0;
                    Response.Error_value = new CommonCustomError
                    {
                        ErrorCode = 101,
                        ErrorText = "Error in removing equipment from favorite list."
                    };
                }

            }
            catch (Exception ex)
            {
                // The exception is logged, and the caller gets the same message as for a zero
                // result.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in removing equipment from favorite list."
                };
            }

            return Response;
        }

        /// <summary>
        /// Pages through the user's favourite listings. Only UserId and _Request.PageIndex are sent
        /// to the procedure.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>> GetFavouriteEquipmentList(CommonPagingFilterRequest<string> _Request, Int64 UserId)
        {
            logger.Info("Data Access Layer: GetFavouriteEquipmentList function called.");
            var Response = new CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>>();
            try
            {
                var outTotalCount = new ObjectParameter("PageSize", typeof(int));
                var outTotalRecord = new ObjectParameter("TotalRecords", typeof(int));

                // The outputs are filled by the procedure and read only after the loop below has
                // consumed every row.
                var ResponseResult = _dbContext.USP_GetUserFavouriteEquipmentList(UserId,
                                                                        _Request.PageIndex,
                                                                        outTotalCount,
                                                                        outTotalRecord);
                // A null result leaves the response exactly as constructed.
                if (ResponseResult != null)
                {
                    List<EquipmentViewModel> lstEquipment = new List<EquipmentViewModel>();

                    logger.Info("Foreach function going to start");
                    // The row mapping matches GetBuyItEquipmentList, including OwnerName and the
                    // FavouriteId conversion.
                    foreach (var item in ResponseResult)
                    {
                        EquipmentViewModel Equipment = new EquipmentViewModel();
                        Equipment.EquipmentId = item.EquipmentId;
                        Equipment.CategoryId = Convert.ToInt32(item.CategoryId);
                        Equipment.Category = Convert.ToString(item.CategoryName);
                        Equipment.SubCategoryId = Convert.ToInt32(item.SubCategoryId);
                        Equipment.SubCategory = Convert.ToString(item.SubCategoryName);
                        Equipment.Title = item.Title;
                        Equipment.Price = new Money(item.Price, (CurrenyCodes)item.CurrencyId);
                        Equipment.ShippingCharge = new Money(item.ShippingCharge, (CurrenyCodes)item.CurrencyId);
                        Equipment.Tax = new Money(item.Tax, (CurrenyCodes)item.CurrencyId);
                        // CreatedDate is copied directly; ModifiedDate turns null into 0 through
                        // Convert.ToInt32.
                        Equipment.CreatedDate = item.CreatedDate;
                        Equipment.ModifiedDate = Convert.ToInt32(item.ModifiedDate);
                        Equipment.ItemLatitude = item.Latitude.Value;
                        Equipment.ItemLogitude = item.Logitude.Value;

                        var lstEquipmentImage = new List<MediaViewModel>();
                        if (!string.IsNullOrEmpty(item.Media))
                        {
                            lstEquipmentImage = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(Convert.ToString(item.Media));
                        }
                        Equipment.EquipmentImageList = lstEquipmentImage;

                        Equipment.OwnerRating = Convert.ToSingle(item.AvgRating);

                        Equipment.ItemLocation = new UserLocationViewModel
                        {
                            AddressID = Convert.ToInt64(item.LocationId),
                            CountryID = Convert.ToInt32(item.CountryId),
                            CountryName = item.CountryName,
                            StateID = Convert.ToInt32(item.StateId),
                            StateName = item.StateName,
                            CityID = Convert.ToInt32(item.CityId),
                            City = item.City,
                            Street = item.Street,
                            Zip = item.Zip,
                            Latitude = item.Latitude.Value,
                            Logitude = item.Logitude.Value
                        };
                        Equipment.ItemEmailDetail = new UserEmailIdViewModel
                        {
                            EmailAddressID = Convert.ToInt64(item.EmailContactDetailId),
                            EmailAddress = item.EmailAddress
                        };
                        Equipment.ItemPhoneDetail = new UserPhoneViewModel
                        {
                            PhoneID = Convert.ToInt64(item.PhoneContactDetailId),
                            PhoneNumber = item.PhoneNo
                        };

                        Equipment.OwnerId = Convert.ToInt64(item.UserId);
                        Equipment.OwnerName = Convert.ToString(item.UserName);
                        Equipment.Description = item.Description;
                        if (item.Publish != null)
                        {
                            Equipment.Publish = Convert.ToInt32(item.Publish);
                        }
                        else
                        {
                            Equipment.Publish = 0;
                        }

                        if (!String.IsNullOrEmpty(item.UserRating))
                        {
                            // As in the other lists, only the first rating in the deserialized
                            // text is kept.
                            Equipment.UserRating = (GenericSerializer.XMLDeserializer<List<RatingViewModel>>(Convert.ToString(item.UserRating)))[0];
                        }

                        Equipment.FavouriteId = Convert.ToInt64(item.FavouriteId);

                        lstEquipment.Add(Equipment);
                    }

                    Response.Result = 1;
                    Response.Result_value = new CommonPagingResultContainer<List<EquipmentViewModel>>();
                    Response.Result_value.SearchResult = lstEquipment;
                    Response.Result_value.PageIndex = _Request.PageIndex;
                    // Output values are read here, after enumeration, so they hold the procedure's
                    // page size and total.
                    Response.Result_value.RecordsPerPage = Convert.ToInt32(outTotalCount.Value);
                    Response.Result_value.TotalRecords = Convert.ToInt32(outTotalRecord.Value);
                }

            }
            catch (Exception ex)
            {
                // One failing row fails the whole favourites page with this error.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching data."
                };
            }


            return Response;

        }

        /// <summary>
        /// Returns a lighter page of the user's listings from USP_GetEquipmentListForRedeemBeat.
        /// Each item has ids, category, title, coordinates, location and media only; price,
        /// contact, owner, rating, publish and date fields keep EquipmentViewModel's defaults.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>> GetUserEquipmentList_RedeemBeat(CommonPagingFilterRequest<string> _Request, Int64 UserId)
        {
            logger.Info("GetUserEquipmentList_RedeemBeat Method started, User Id: " + UserId);

            var Response = new CommonServiceResponse<CommonPagingResultContainer<List<EquipmentViewModel>>>();
            try
            {
                // Same PageSize and TotalRecords outputs as the other paged lists.
                var outTotalCount = new ObjectParameter("PageSize", typeof(int));
                var outTotalRecord = new ObjectParameter("TotalRecords", typeof(int));

                var ResponseResult = _dbContext.USP_GetEquipmentListForRedeemBeat(UserId,
                                                                        _Request.PageIndex,
                                                                        outTotalCount,
                                                                        outTotalRecord);
                // A null result leaves the response unset, as in the other paged lists.
                if (ResponseResult != null)
                {
                    List<EquipmentViewModel> lstEquipment = new List<EquipmentViewModel>();

                    logger.Info("Foreach function going to start");
                    foreach (var item in ResponseResult)
                    {
                        EquipmentViewModel Equipment = new EquipmentViewModel();
                        Equipment.EquipmentId = item.EquipmentId;
                        Equipment.CategoryId = Convert.ToInt32(item.CategoryId);
                        Equipment.Category = Convert.ToString(item.CategoryName);
                        Equipment.SubCategoryId = Convert.ToInt32(item.SubCategoryId);
                        Equipment.SubCategory = Convert.ToString(item.SubCategoryName);
                        Equipment.Title = item.Title;
                        // Coordinates are still required: a row without them throws at .Value and
                        // fails the page.
                        Equipment.ItemLatitude = item.Latitude.Value;
                        Equipment.ItemLogitude = item.Logitude.Value;
                        Equipment.ItemLocation = new UserLocationViewModel
                        {
                            AddressID = Convert.ToInt64(item.LocationId),
                            CountryID = Convert.ToInt32(item.CountryId),
                            CountryName = item.CountryName,
                            StateID = Convert.ToInt32(item.StateId),
                            StateName = item.StateName,
                            CityID = Convert.ToInt32(item.CityId),
                            City = item.City,
                            Street = item.Street,
                            Zip = item.Zip,
                            Latitude = item.Latitude.Value,
                            Logitude = item.Logitude.Value
                        };

                        var lstEquipmentImage = new List<MediaViewModel>();
                        // An empty Media column leaves the image list empty rather than null.
                        if (!string.IsNullOrEmpty(item.Media))
                        {
                            lstEquipmentImage = GenericSerializer.XMLDeserializer<List<MediaViewModel>>(Convert.ToString(item.Media));
                        }
                        Equipment.EquipmentImageList = lstEquipmentImage;

                        lstEquipment.Add(Equipment);
                    }

                    // Success is set only after every row is mapped.
                    Response.Result = 1;
                    Response.Result_value = new CommonPagingResultContainer<List<EquipmentViewModel>>();
                    Response.Result_value.SearchResult = lstEquipment;
                    Response.Result_value.PageIndex = _Request.PageIndex;
                    Response.Result_value.RecordsPerPage = Convert.ToInt32(outTotalCount.Value);
                    // Read after the loop, since the procedure's output values are available only
                    // once its rows have been consumed.
                    Response.Result_value.TotalRecords = Convert.ToInt32(outTotalRecord.Value);
                }

            }
            catch (Exception ex)
            {
                // Any row failure, such as missing coordinates, returns this fixed error for the
                // whole page.
                logger.Error(ex);
                Response.Result = 0;
                Response.Error_value = new CommonCustomError
                {
                    ErrorCode = 101,
                    ErrorText = "Error in fetching data."
                };
            }

            return Response;
        }
    }
}
