/*
 * Runs four stored procedures through the shared context: reading one performance for notification
 * texts, storing a report, setting an item's publish flag and deleting an item. Each argument
 * becomes a named ObjectParameter, or one typed but valueless and so sent as NULL when the
 * argument has no value, and the call goes to the ObjectContext beneath the DbContext. The first
 * method returns rows; the other three return the affected-row count and pass caller-built
 * ObjectParameter outputs straight through for the caller to read afterwards.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Core.Objects;

namespace PrivoRo.DataAccessLayer.DataModel
{
    public partial class PrivoRoEntities : DbContext
    {
        /// <summary>
        /// One performance with the attendance counts, as the notification texts need it.
        /// </summary>
        public virtual ObjectResult<USP_GetPlayDetailForNotfication_Result> USP_GetPlayDetailForNotfication(Nullable<long> userId, Nullable<long> playId)
        {
            // A null userId or playId is sent as a long NULL; a playId of 7 is sent as 7.
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var playIdParameter = playId.HasValue ? new ObjectParameter("PlayId", playId) : new ObjectParameter("PlayId", typeof(long));

            // The ObjectResult streams its rows and can be enumerated only once.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<USP_GetPlayDetailForNotfication_Result>("USP_GetPlayDetailForNotfication", userIdParameter, playIdParameter);
        }

        /// <summary>
        /// Stores a member's report about an item; reportId is above zero when it was stored.
        /// </summary>
        public virtual int USP_InsertReportData(Nullable<long> userId, Nullable<int> moduleType, Nullable<long> moduleId, Nullable<long> moduleOwnerId, string iPAddress, ObjectParameter reportId, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            // moduleType is an int and moduleId a long; together with moduleOwnerId they are
            // passed as given, with no check here that they match one another.
            var moduleTypeParameter = moduleType.HasValue ? new ObjectParameter("ModuleType", moduleType) : new ObjectParameter("ModuleType", typeof(int));

            var moduleIdParameter = moduleId.HasValue ? new ObjectParameter("ModuleId", moduleId) : new ObjectParameter("ModuleId", typeof(long));

            var moduleOwnerIdParameter = moduleOwnerId.HasValue ? new ObjectParameter("ModuleOwnerId", moduleOwnerId) : new ObjectParameter("ModuleOwnerId", typeof(long));

            // Only a null iPAddress becomes NULL; an empty string is sent as is.
            var iPAddressParameter = iPAddress != null ? new ObjectParameter("IPAddress", iPAddress) : new ObjectParameter("IPAddress", typeof(string));

            // reportId, errorCode and errorText are the caller's objects, passed unchanged and
            // read by the caller after the call.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_InsertReportData", userIdParameter, moduleTypeParameter, moduleIdParameter, moduleOwnerIdParameter, iPAddressParameter, reportId, errorCode, errorText);
        }

        /// <summary>
        /// Sets the publish flag of an item the user owns; the returned int is the affected-row count.
        /// </summary>
        public virtual int USP_UpdateModulePublishDetail(Nullable<long> userId, Nullable<int> module, Nullable<long> moduleId, Nullable<bool> publishStatus, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var moduleParameter = module.HasValue ? new ObjectParameter("Module", module) : new ObjectParameter("Module", typeof(int));

            var moduleIdParameter = moduleId.HasValue ? new ObjectParameter("ModuleId", moduleId) : new ObjectParameter("ModuleId", typeof(long));

            // A null publishStatus is sent as a bool NULL, not as false.
            var publishStatusParameter = publishStatus.HasValue ? new ObjectParameter("PublishStatus", publishStatus) : new ObjectParameter("PublishStatus", typeof(bool));

            // Unlike USP_DeleteModuleDetail there is no result output here, only errorCode and
            // errorText.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_UpdateModulePublishDetail", userIdParameter, moduleParameter, moduleIdParameter, publishStatusParameter, errorCode, errorText);
        }

        /// <summary>
        /// Deletes an item the user owns; success comes back through the result output.
        /// </summary>
        public virtual int USP_DeleteModuleDetail(Nullable<long> userId, Nullable<int> module, Nullable<long> moduleId, ObjectParameter result, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ? new ObjectParameter("UserId", userId) : new ObjectParameter("UserId", typeof(long));

            var moduleParameter = module.HasValue ? new ObjectParameter("Module", module) : new ObjectParameter("Module", typeof(int));

            var moduleIdParameter = moduleId.HasValue ? new ObjectParameter("ModuleId", moduleId) : new ObjectParameter("ModuleId", typeof(long));

            // module is an int and moduleId a long, matching the pair used by
            // USP_UpdateModulePublishDetail.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_DeleteModuleDetail", userIdParameter, moduleParameter, moduleIdParameter, result, errorCode, errorText);
        }
    }
}
