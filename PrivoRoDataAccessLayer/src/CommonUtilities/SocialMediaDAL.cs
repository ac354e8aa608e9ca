/*
 * Moves lists of SoundCloud tracks and YouTube videos between the service layer and the database
 * through Entity Framework stored-procedure imports on one shared context. The add and update
 * methods take the module key from the first list item, serialize the whole list to UTF-16 XML,
 * call a procedure, and turn its Result, ErrorCode and ErrorText output parameters into a
 * CommonServiceResponse. The read methods call a paged procedure, copy each returned row into a
 * view model, and then read the PageSize and TotalRecords output parameters into a paging
 * container. Every public method catches its own exceptions, logs them and returns an error
 * response.
 */
using PrivoRo.DataAccessLayer.DataModel;
using PrivoRo.Models.Common;
using PrivoRo.Models.Media;
using PrivoRo.Utilities;
using PrivoRo.Models.Beats;
using NLog;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Web;
using System.Web.UI.WebControls;

namespace PrivoRo.DataAccessLayer.CommonUtilities
{
    /// <summary>
    /// Every method returns a CommonServiceResponse whose Result holds the int value of
    /// Enums.ResultType, so callers check Result before reading Result_value or Error_value.
    /// </summary>
    public class SocialMediaDAL
    {
        #region Data Members
        /// <summary>
        /// One context per DAL instance, shared by all methods of that instance; an Entity
        /// Framework context is not thread-safe, so one instance should not serve several threads
        /// at the same time.
        /// </summary>
        private PrivoRoEntities _dbContext;
        #endregion

        #region Constructor
        /// <summary>
        /// Each new DAL builds its own PrivoRoEntities context, so two DAL instances do not share
        /// tracked state or connections.
        /// </summary>
        public SocialMediaDAL()
        {
            _dbContext = new PrivoRoEntities();
        }
        #endregion

        #region Functions

        /// <summary>
        /// Saves a batch of SoundCloud tracks for one module item in a single procedure call;
        /// success means the procedure reported a positive Result.
        /// </summary>
        public CommonServiceResponse<bool> AddSounCloudTrackList(List<SoundCloudTrackViewModel> _Request, long UserId)
        {
            logger.Info("Data Access Layer: AddSounCloudTrackList function called.");
            CommonServiceResponse<bool> return_response = new CommonServiceResponse<bool>();
            try
            {
                #region Declaration

                // These output parameters start empty and are filled in by the procedure; the
                // names must match the procedure's parameter names for Entity Framework to bind
                // them.
                ObjectParameter P_Result = new ObjectParameter("Result", typeof(Int64));
                ObjectParameter P_ErrorCode = new ObjectParameter("ErrorCode", typeof(Int32));
                ObjectParameter P_ErrorText = new ObjectParameter("ErrorText", typeof(string));

                Int64 ModuleId = 0;
                int Module = 0;

                // The module key for the whole batch is read from the first item only, so all
                // items are expected to share one Module and ModuleId; an empty list throws here
                // and the call ends in the catch block's default error.
                ModuleId = Convert.ToInt64(_Request[0].ModuleId);
                Module = (int)_Request[0].Module;

                string InputXML = string.Empty;

                #region Set XML
                if (_Request != null)
                {
                    // The full list, including the first item, is sent as one XML document, so the
                    // procedure receives every track in a single round trip.
                    InputXML = GenericSerializer.XMLSerializeObjectUTF16(_Request);
                }
                #endregion

                #endregion

                #region Call Stored Procedure

                // UserId, Module and ModuleId travel as scalar arguments next to the XML; the
                // three ObjectParameters receive the outcome when the call returns.
                _dbContext.USP_InsertSoundCloudTrackDetails(UserId, Module, ModuleId, InputXML, P_Result, P_ErrorCode, P_ErrorText);

                #endregion

                #region Return Result
                // A Result of 5 takes the success branch and sets Result_value to true; a Result
                // of 0, or any other value not above zero, takes the error branch and passes on
                // the procedure's own code and text.
                if (Convert.ToInt64(P_Result.Value) > 0)
                {
                    return_response.Result = (int)Enums.ResultType.success;
                    return_response.Result_value = true;
                }
                else
                {
                    // The procedure's code and text are logged before being copied into the
                    // response, so the log keeps the database-side reason.
                    logger.Error(P_ErrorCode.Value + " - " + P_ErrorText.Value);
                    return_response.Result = (int)Enums.ResultType.error;
                    return_response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = Convert.ToInt32(P_ErrorCode.Value),
                        ErrorText = Convert.ToString(P_ErrorText.Value)
                    };
                }
                #endregion
            }
            catch (Exception e)
            {
                // Any exception, such as a database failure or an output value that cannot be
                // converted, is logged in full, but the caller only gets Common_DefaultError and a
                // fixed message.
                logger.Error(e);
                return_response.Result = (int)Enums.ResultType.error;
                return_response.Error_value = new CommonCustomError()
                {
                    ErrorCode = (int)Enums.UserMessageId.Common_DefaultError,
                    ErrorText = "Error in adding sound cloud track list."
                };
            }
            // The response is returned on every path; Result_value stays at false unless the
            // procedure succeeded.
            return return_response;
        }

        /// <summary>
        /// Same flow as the add method, but it sends update models and also passes the caller's
        /// IPAddress to the procedure.
        /// </summary>
        public CommonServiceResponse<bool> UpdateSoundCloudTrackList(List<UpdateSoundCloudTrackViewModel> _Request, long UserId, string IPAddress)
        {
            logger.Info("Data Access Layer: UpdateSoundCloudTrackList function called.");
            CommonServiceResponse<bool> return_response = new CommonServiceResponse<bool>();
            try
            {
                #region Declaration

                ObjectParameter P_Result = new ObjectParameter("Result", typeof(Int64));
                ObjectParameter P_ErrorCode = new ObjectParameter("ErrorCode", typeof(Int32));
                ObjectParameter P_ErrorText = new ObjectParameter("ErrorText", typeof(string));

                Int64 ModuleId = 0;
                int Module = 0;

                // As in the add method, the first item decides Module and ModuleId for the whole
                // batch.
                ModuleId = Convert.ToInt64(_Request[0].ModuleId);
                Module = (int)_Request[0].Module;

                string InputXML = string.Empty;

                #region Set XML
                if (_Request != null)
                {
                    InputXML = GenericSerializer.XMLSerializeObjectUTF16(_Request);
                }
                #endregion

                #endregion

                #region Call Stored Procedure

                // IPAddress is passed straight to the procedure unchanged; no check is made on its
                // format here.
                _dbContext.USP_UpdateSoundCloudTrackList(UserId, Module, ModuleId, InputXML, IPAddress, P_Result, P_ErrorCode, P_ErrorText);

                #endregion

                #region Return Result
                // The same rule applies: only a Result above zero counts as success.
                if (Convert.ToInt64(P_Result.Value) > 0)
                {
                    return_response.Result = (int)Enums.ResultType.success;
                    return_response.Result_value = true;
                }
                else
                {
                    logger.Error(P_ErrorCode.Value + " - " + P_ErrorText.Value);
                    return_response.Result = (int)Enums.ResultType.error;
                    return_response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = Convert.ToInt32(P_ErrorCode.Value),
                        ErrorText = Convert.ToString(P_ErrorText.Value)
                    };
                }
                #endregion
            }
            catch (Exception e)
            {
                logger.Error(e);
                return_response.Result = (int)Enums.ResultType.error;
                return_response.Error_value = new CommonCustomError()
                {
                    ErrorCode = (int)Enums.UserMessageId.Common_DefaultError,
                    ErrorText = "Error in updating sound cloud track list."
                };
            }
            return return_response;
        }

        /// <summary>
        /// Reads one page of SoundCloud tracks attached to a single module item given in the
        /// request filter.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<SoundCloudTrackViewModel>>> GetModuleSoundCloudTrackList(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetModuleSoundCloudTrackList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<SoundCloudTrackViewModel>>> return_response = new CommonServiceResponse<CommonPagingResultContainer<List<SoundCloudTrackViewModel>>>();
            List<SoundCloudTrackViewModel> List_SoundCloudTrackViewModel = new List<SoundCloudTrackViewModel>();
            try
            {
                #region Declaration

                // Only the page index is sent; the procedure decides the page size and returns it
                // through P_PageSize along with the overall row count in P_TotalRecords.
                ObjectParameter P_PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter P_TotalRecords = new ObjectParameter("TotalRecords", typeof(int));


                #region Set XML

                #endregion

                #endregion

                #region Call Stored Procedure

                // The call builds the query; rows are read when the result is enumerated below.
                var SP_Result = _dbContext.USP_GetModuleSoundCloudTrackList(UserId, (int)_Request.Filter.Module, _Request.Filter.ModuleId, _Request.PageIndex, P_PageSize, P_TotalRecords);
                if (SP_Result != null)
                {
                    // Entity Framework fills output parameters only after the result set has been
                    // read, so this loop must finish before P_PageSize and P_TotalRecords are
                    // used.
                    foreach (var item in SP_Result)
                    {
                        SoundCloudTrackViewModel _SoundCloudTrackViewModel = new SoundCloudTrackViewModel();
                        // The view model's TrackId gets the row's ModuleSoundCloudTrackId, the key
                        // of the link between module and track, while SoundCloudTrackId keeps the
                        // track's own id.
                        _SoundCloudTrackViewModel.TrackId = item.ModuleSoundCloudTrackId;
                        _SoundCloudTrackViewModel.SoundCloudTrackId = item.SoundCloudTrackId;
                        _SoundCloudTrackViewModel.Title = item.Title;
                        _SoundCloudTrackViewModel.Artist = item.Artist;
                        _SoundCloudTrackViewModel.URL = item.URL;
                        _SoundCloudTrackViewModel.ModuleId = item.ModuleId;
                        // Module is copied from the request filter rather than from the row, so
                        // every item in the page carries the filter's module.
                        _SoundCloudTrackViewModel.Module = (CMModules)_Request.Filter.Module;
                        _SoundCloudTrackViewModel.AddedDate = item.AddedDate;
                        List_SoundCloudTrackViewModel.Add(_SoundCloudTrackViewModel);
                    }
                    return_response.Result = (int)Enums.ResultType.success;
                    return_response.Result_value = new CommonPagingResultContainer<List<SoundCloudTrackViewModel>>();
                    return_response.Result_value.PageIndex = _Request.PageIndex;
                    // For example, with PageIndex 2 in the request and the procedure returning
                    // PageSize 10 and TotalRecords 35, the container holds PageIndex 2,
                    // RecordsPerPage 10, TotalRecords 35 and the rows of that page; an empty page
                    // still counts as success with an empty list.
                    return_response.Result_value.RecordsPerPage = Convert.ToInt32(P_PageSize.Value);
                    return_response.Result_value.SearchResult = List_SoundCloudTrackViewModel;
                    return_response.Result_value.TotalRecords = Convert.ToInt32(P_TotalRecords.Value);
                }
                #endregion

                #region Return Result
                else
                {
                    // This branch reports Common_FunctionError, which callers can tell apart from
                    // the Common_DefaultError set in the catch block.
                    return_response.Result = (int)Enums.ResultType.error;
                    return_response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = (int)Enums.UserMessageId.Common_FunctionError,
                        ErrorText = "Error in fetching data."
                    };
                }
                #endregion
            }
            catch (Exception e)
            {
                // Exceptions raised while enumerating rows are also caught here, so no partial
                // list is returned; Result_value stays unset.
                logger.Error(e);
                return_response.Result = (int)Enums.ResultType.error;
                return_response.Error_value = new CommonCustomError()
                {
                    ErrorCode = (int)Enums.UserMessageId.Common_DefaultError,
                    ErrorText = "Error in fetching data."
                };
            }
            return return_response;
        }

        /// <summary>
        /// Saves a batch of YouTube videos for one module item; it mirrors the SoundCloud add
        /// method but calls the video insert procedure.
        /// </summary>
        public CommonServiceResponse<bool> AddYouTubeVideoList(List<YouTubeVideoViewModel> _Request, long UserId)
        {
            logger.Info("Data Access Layer: AddYouTubeVideoList function called.");
            CommonServiceResponse<bool> return_response = new CommonServiceResponse<bool>();
            try
            {
                #region Declaration

                ObjectParameter P_Result = new ObjectParameter("Result", typeof(Int64));
                ObjectParameter P_ErrorCode = new ObjectParameter("ErrorCode", typeof(Int32));
                ObjectParameter P_ErrorText = new ObjectParameter("ErrorText", typeof(string));

                Int64 ModuleId = 0;
                int Module = 0;

                // The first item supplies Module and ModuleId for the whole batch; an empty list
                // throws and ends in the default error.
                ModuleId = Convert.ToInt64(_Request[0].ModuleId);
                Module = (int)_Request[0].Module;

                string InputXML = string.Empty;

                #region Set XML
                if (_Request != null)
                {
                    // All videos go into one UTF-16 XML document for the procedure.
                    InputXML = GenericSerializer.XMLSerializeObjectUTF16(_Request);
                }
                #endregion

                #endregion

                #region Call Stored Procedure

                // The procedure receives the user, the module pair and the XML, and writes its
                // outcome to the three output parameters.
                _dbContext.USP_InsertYouTubeVideoDetails(UserId, Module, ModuleId, InputXML, P_Result, P_ErrorCode, P_ErrorText);

                #endregion

                #region Return Result
                // A positive Result means success; zero or below returns the procedure's ErrorCode
                // and ErrorText to the caller.
                if (Convert.ToInt64(P_Result.Value) > 0)
                {
                    return_response.Result = (int)Enums.ResultType.success;
                    return_response.Result_value = true;
                }
                else
                {
                    logger.Error(P_ErrorCode.Value + " - " + P_ErrorText.Value);
                    return_response.Result = (int)Enums.ResultType.error;
                    return_response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = Convert.ToInt32(P_ErrorCode.Value),
                        ErrorText = Convert.ToString(P_ErrorText.Value)
                    };
                }
                #endregion
            }
            catch (Exception e)
            {
                // Any exception is logged and replaced by Common_DefaultError with a fixed message
                // about adding videos.
                logger.Error(e);
                return_response.Result = (int)Enums.ResultType.error;
                return_response.Error_value = new CommonCustomError()
                {
                    ErrorCode = (int)Enums.UserMessageId.Common_DefaultError,
                    ErrorText = "Error in adding youtube video list."
                };
            }
            return return_response;
        }

        /// <summary>
        /// Updates a batch of YouTube videos for one module item and passes the caller's IPAddress
        /// to the procedure.
        /// </summary>
        public CommonServiceResponse<bool> UpdateYouTubeVideoList(List<UpdateYouTubeVideoViewModel> _Request, long UserId, string IPAddress)
        {
            logger.Info("Data Access Layer: UpdateYouTubeVideoList function called.");
            CommonServiceResponse<bool> return_response = new CommonServiceResponse<bool>();
            try
            {
                #region Declaration

                ObjectParameter P_Result = new ObjectParameter("Result", typeof(Int64));
                ObjectParameter P_ErrorCode = new ObjectParameter("ErrorCode", typeof(Int32));
                ObjectParameter P_ErrorText = new ObjectParameter("ErrorText", typeof(string));

                Int64 ModuleId = 0;
                int Module = 0;

                // The first item decides the module pair sent with the batch.
                ModuleId = Convert.ToInt64(_Request[0].ModuleId);
                Module = (int)_Request[0].Module;

                string InputXML = string.Empty;

                // Both values are written to the info log before the procedure call, so the module
                // key sent can be checked in the logs.
                logger.Info(ModuleId);
                logger.Info(Module);

                #region Set XML
                if (_Request != null)
                {
                    InputXML = GenericSerializer.XMLSerializeObjectUTF16(_Request);
                }
                #endregion

                #endregion

                #region Call Stored Procedure

                // Same argument order as the SoundCloud update: user, module, module id, XML, IP
                // address, then the three outputs.
                _dbContext.USP_UpdateYouTubeVideoList(UserId, Module, ModuleId, InputXML, IPAddress, P_Result, P_ErrorCode, P_ErrorText);

                #endregion

                #region Return Result
                // Only a Result above zero is success; anything else carries the procedure's error
                // code and text.
                if (Convert.ToInt64(P_Result.Value) > 0)
                {
                    return_response.Result = (int)Enums.ResultType.success;
                    return_response.Result_value = true;
                }
                else
                {
                    logger.Error(P_ErrorCode.Value + " - " + P_ErrorText.Value);
                    return_response.Result = (int)Enums.ResultType.error;
                    return_response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = Convert.ToInt32(P_ErrorCode.Value),
                        ErrorText = Convert.ToString(P_ErrorText.Value)
                    };
                }
                #endregion
            }
            catch (Exception e)
            {
                logger.Error(e);
                return_response.Result = (int)Enums.ResultType.error;
                return_response.Error_value = new CommonCustomError()
                {
                    ErrorCode = (int)Enums.UserMessageId.Common_DefaultError,
                    ErrorText = "Error in updating youtube video list."
                };
            }
            return return_response;
        }

        /// <summary>
        /// Reads one page of YouTube videos attached to a single module item; it mirrors the
        /// SoundCloud page read.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<YouTubeVideoViewModel>>> GetModuleYouTubeVideoList(CommonPagingFilterRequest<ModuleIdRequestModel> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetModuleYouTubeVideoList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<YouTubeVideoViewModel>>> return_response = new CommonServiceResponse<CommonPagingResultContainer<List<YouTubeVideoViewModel>>>();
            List<YouTubeVideoViewModel> List_YouTubeVideoViewModel = new List<YouTubeVideoViewModel>();
            try
            {
                #region Declaration

                ObjectParameter P_PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter P_TotalRecords = new ObjectParameter("TotalRecords", typeof(int));


                #region Set XML

                #endregion

                #endregion

                #region Call Stored Procedure

                // The page size is chosen by the procedure and returned through P_PageSize; only
                // the index goes in.
                var SP_Result = _dbContext.USP_GetModuleYouTubeVideoList(UserId, (int)_Request.Filter.Module, _Request.Filter.ModuleId, _Request.PageIndex, P_PageSize, P_TotalRecords);
                if (SP_Result != null)
                {
                    foreach (var item in SP_Result)
                    {
                        YouTubeVideoViewModel _YouTubeVideoViewModel = new YouTubeVideoViewModel();
                        // VideoId gets the row's ModuleYouTubeVideoId, the module-to-video link
                        // key, while YouTubeVideoId keeps the video's own id.
                        _YouTubeVideoViewModel.VideoId = item.ModuleYouTubeVideoId;
                        _YouTubeVideoViewModel.YouTubeVideoId = item.YouTubeVideoId;
                        _YouTubeVideoViewModel.Title = item.Title;
                        _YouTubeVideoViewModel.Artist = item.Artist;
                        _YouTubeVideoViewModel.URL = item.URL;
                        // The row's ModuleId is converted to Int64 here before being stored,
                        // unlike the SoundCloud read which assigns it directly.
                        _YouTubeVideoViewModel.ModuleId = Convert.ToInt64(item.ModuleId);
                        // As in the SoundCloud read, Module comes from the request filter, not
                        // from the row.
                        _YouTubeVideoViewModel.Module = (CMModules)_Request.Filter.Module;
                        _YouTubeVideoViewModel.AddedDate = item.AddedDate;
                        List_YouTubeVideoViewModel.Add(_YouTubeVideoViewModel);
                    }
                    return_response.Result = (int)Enums.ResultType.success;
                    return_response.Result_value = new CommonPagingResultContainer<List<YouTubeVideoViewModel>>();
                    return_response.Result_value.PageIndex = _Request.PageIndex;
                    // These output values can only be read after the foreach has consumed every
                    // row.
                    return_response.Result_value.RecordsPerPage = Convert.ToInt32(P_PageSize.Value);
                    return_response.Result_value.SearchResult = List_YouTubeVideoViewModel;
                    return_response.Result_value.TotalRecords = Convert.ToInt32(P_TotalRecords.Value);
                }
                #endregion

                #region Return Result
                else
                {
                    // A null result set is reported as Common_FunctionError with a generic fetch
                    // message.
                    return_response.Result = (int)Enums.ResultType.error;
                    return_response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = (int)Enums.UserMessageId.Common_FunctionError,
                        ErrorText = "Error in fetching data."
                    };
                }
                #endregion
            }
            catch (Exception e)
            {
                logger.Error(e);
                return_response.Result = (int)Enums.ResultType.error;
                return_response.Error_value = new CommonCustomError()
                {
                    ErrorCode = (int)Enums.UserMessageId.Common_DefaultError,
                    ErrorText = "Error in fetching data."
                };
            }
            return return_response;
        }

        /// <summary>
        /// Reads one page of the user's SoundCloud tracks across all modules, filtered by the
        /// ModuleType in the request, so each row can belong to a different module.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<SoundCloudTrackViewModel>>> GetAllSoundCloudTrackList_RedeemBeat(CommonPagingFilterRequest<PromoteSongVideoRequestViewModel> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetModuleSoundCloudTrackList function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<SoundCloudTrackViewModel>>> return_response = new CommonServiceResponse<CommonPagingResultContainer<List<SoundCloudTrackViewModel>>>();
            List<SoundCloudTrackViewModel> List_SoundCloudTrackViewModel = new List<SoundCloudTrackViewModel>();
            try
            {
                #region Declaration

                ObjectParameter P_PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter P_TotalRecords = new ObjectParameter("TotalRecords", typeof(int));


                #region Set XML

                #endregion

                #endregion

                #region Call Stored Procedure

                // Only the user, the module type and the page index go in; page size and total
                // count come back through the two output parameters.
                var SP_Result = _dbContext.USP_GetUserAllAudioFromAllModules(UserId, (int)_Request.Filter.ModuleType, _Request.PageIndex, P_PageSize, P_TotalRecords);
                if (SP_Result != null)
                {
                    foreach (var item in SP_Result)
                    {
                        SoundCloudTrackViewModel _SoundCloudTrackViewModel = new SoundCloudTrackViewModel();
                        // Here the row already exposes TrackId, so no link-table key is renamed as
                        // in the single-module read.
                        _SoundCloudTrackViewModel.TrackId = item.TrackId;
                        _SoundCloudTrackViewModel.SoundCloudTrackId = item.SoundCloudTrackId;
                        _SoundCloudTrackViewModel.Title = item.Title;
                        _SoundCloudTrackViewModel.Artist = item.Artist;
                        _SoundCloudTrackViewModel.URL = item.URL;
                        _SoundCloudTrackViewModel.ModuleId = item.ModuleId;
                        // Module is set from the row's ModuleType: a row with the Projects value
                        // gets CMModules.Projects, and likewise for Collaborators, Rappers and
                        // Producers; a ModuleType matching none of these leaves Module at its
                        // default value.
                        if (item.ModuleType == (int)Enums.CMModules.Projects)
                        {
                            _SoundCloudTrackViewModel.Module = CMModules.Projects;
                        }
                        else if (item.ModuleType == (int)Enums.CMModules.Collaborators)
                        {
                            _SoundCloudTrackViewModel.Module = CMModules.Collaborators;
                        }
                        else if (item.ModuleType == (int)Enums.CMModules.Rappers)
                        {
                            _SoundCloudTrackViewModel.Module = CMModules.Rappers;
                        }
                        else if (item.ModuleType == (int)Enums.CMModules.Producers)
                        {
                            _SoundCloudTrackViewModel.Module = CMModules.Producers;
                        }
                        _SoundCloudTrackViewModel.AddedDate = item.AddedDate;
                        List_SoundCloudTrackViewModel.Add(_SoundCloudTrackViewModel);
                    }
                    return_response.Result = (int)Enums.ResultType.success;
                    return_response.Result_value = new CommonPagingResultContainer<List<SoundCloudTrackViewModel>>();
                    return_response.Result_value.PageIndex = _Request.PageIndex;
                    // Read after the loop, because the output parameters are only filled once the
                    // rows have been read.
                    return_response.Result_value.RecordsPerPage = Convert.ToInt32(P_PageSize.Value);
                    return_response.Result_value.SearchResult = List_SoundCloudTrackViewModel;
                    return_response.Result_value.TotalRecords = Convert.ToInt32(P_TotalRecords.Value);
                }
                #endregion

                #region Return Result
                else
                {
                    // A null result set gives Common_FunctionError; an exception gives
                    // Common_DefaultError in the catch block below.
                    return_response.Result = (int)Enums.ResultType.error;
                    return_response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = (int)Enums.UserMessageId.Common_FunctionError,
                        ErrorText = "Error in fetching data."
                    };
                }
                #endregion
            }
            catch (Exception e)
            {
                logger.Error(e);
                return_response.Result = (int)Enums.ResultType.error;
                return_response.Error_value = new CommonCustomError()
                {
                    ErrorCode = (int)Enums.UserMessageId.Common_DefaultError,
                    ErrorText = "Error in fetching data."
                };
            }
            return return_response;
        }
        /// <summary>
        /// Reads one page of the user's YouTube videos across all modules, filtered by the
        /// request's ModuleType; it mirrors the SoundCloud version above.
        /// </summary>
        public CommonServiceResponse<CommonPagingResultContainer<List<YouTubeVideoViewModel>>> GetAllTubeVideoList_RedeemBeat(CommonPagingFilterRequest<PromoteSongVideoRequestViewModel> _Request, long UserId)
        {
            logger.Info("Data Access Layer: GetAllTubeVideoList_RedeemBeat function called.");
            CommonServiceResponse<CommonPagingResultContainer<List<YouTubeVideoViewModel>>> return_response = new CommonServiceResponse<CommonPagingResultContainer<List<YouTubeVideoViewModel>>>();
            List<YouTubeVideoViewModel> List_YouTubeVideoViewModel = new List<YouTubeVideoViewModel>();
            try
            {
                #region Declaration

                ObjectParameter P_PageSize = new ObjectParameter("PageSize", typeof(int));
                ObjectParameter P_TotalRecords = new ObjectParameter("TotalRecords", typeof(int));


                #region Set XML

                #endregion

                #endregion

                #region Call Stored Procedure

                // Same inputs as the audio procedure: user, module type and page index, with page
                // size and total returned as outputs.
                var SP_Result = _dbContext.USP_GetUserAllVideoFromAllModules(UserId, (int)_Request.Filter.ModuleType, _Request.PageIndex, P_PageSize, P_TotalRecords);
                if (SP_Result != null)
                {
                    foreach (var item in SP_Result)
                    {
                        YouTubeVideoViewModel _YouTubeVideoViewModel = new YouTubeVideoViewModel();
                        _YouTubeVideoViewModel.VideoId = item.VideoId;
                        _YouTubeVideoViewModel.YouTubeVideoId = item.YouTubeVideoId;
                        _YouTubeVideoViewModel.Title = item.Title;
                        _YouTubeVideoViewModel.Artist = item.Artist;
                        _YouTubeVideoViewModel.URL = item.URL;
                        // The row's ModuleId is converted to Int64 before being stored.
                        _YouTubeVideoViewModel.ModuleId = Convert.ToInt64(item.ModuleId);
                        // Each row's module is mapped one by one from its ModuleType; a value
                        // outside Projects, Collaborators, Rappers and Producers leaves Module at
                        // its default.
                        if (item.ModuleType == (int)Enums.CMModules.Projects)
                        {
                            _YouTubeVideoViewModel.Module = CMModules.Projects;
                        }
                        else if (item.ModuleType == (int)Enums.CMModules.Collaborators)
                        {
                            _YouTubeVideoViewModel.Module = CMModules.Collaborators;
                        }
                        else if (item.ModuleType == (int)Enums.CMModules.Rappers)
                        {
                            _YouTubeVideoViewModel.Module = CMModules.Rappers;
                        }
                        else if (item.ModuleType == (int)Enums.CMModules.Producers)
                        {
                            _YouTubeVideoViewModel.Module = CMModules.Producers;
                        }
                        _YouTubeVideoViewModel.AddedDate = item.AddedDate;
                        List_YouTubeVideoViewModel.Add(_YouTubeVideoViewModel);
                    }
                    return_response.Result = (int)Enums.ResultType.success;
                    return_response.Result_value = new CommonPagingResultContainer<List<YouTubeVideoViewModel>>();
                    return_response.Result_value.PageIndex = _Request.PageIndex;
                    return_response.Result_value.RecordsPerPage = Convert.ToInt32(P_PageSize.Value);
                    return_response.Result_value.SearchResult = List_YouTubeVideoViewModel;
                    // TotalRecords counts every matching video, not just this page, so callers can
                    // work out the page count from it and RecordsPerPage.
                    return_response.Result_value.TotalRecords = Convert.ToInt32(P_TotalRecords.Value);
                }
                #endregion

                #region Return Result
                else
                {
                    return_response.Result = (int)Enums.ResultType.error;
                    return_response.Error_value = new CommonCustomError()
                    {
                        ErrorCode = (int)Enums.UserMessageId.Common_FunctionError,
                        ErrorText = "Error in fetching data."
                    };
                }
                #endregion
            }
            catch (Exception e)
            {
                // Any exception ends here, is logged, and the caller gets Common_DefaultError with
                // a fixed fetch message.
                logger.Error(e);
                return_response.Result = (int)Enums.ResultType.error;
                return_response.Error_value = new CommonCustomError()
                {
                    ErrorCode = (int)Enums.UserMessageId.Common_DefaultError,
                    ErrorText = "Error in fetching data."
                };
            }
            return return_response;
        }
        #endregion

        #region NLogger
        /// <summary>
        /// A single static logger named after this class is shared by all instances and writes both
        /// the call traces and the errors above.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();
        #endregion
    }
}
