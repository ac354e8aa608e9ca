/*
 * Runs two stored procedures through the context's underlying ObjectContext. Each method turns its
 * nullable inputs into named ObjectParameters and passes along ObjectParameters made by the
 * caller, which the procedure fills as outputs. Callers create those output parameters before the
 * call and read their Value after it returns.
 */
namespace PrivoRo.DataAccessLayer.DataModel
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;

    public partial class PrivoRoEntities : DbContext
    {
        /// <summary>
        /// Returns the int that ExecuteFunction reports. The procedure's own results come back
        /// through result, userEmail, userFullName and walletTitle.
        /// </summary>
        public virtual int USP_CreateSellLuteEnquiryRecord(Nullable<long> userId, Nullable<long> walletId, string description, ObjectParameter result, ObjectParameter userEmail, ObjectParameter userFullName, ObjectParameter walletTitle)
        {
            // Without a value the parameter is still created, typed long, so the procedure
            // receives NULL rather than missing an argument.
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var walletIdParameter = walletId.HasValue ?
                new ObjectParameter("WalletId", walletId) :
                new ObjectParameter("WalletId", typeof(long));

            var descriptionParameter = description != null ?
                new ObjectParameter("Description", description) :
                new ObjectParameter("Description", typeof(string));

            // The function name and each parameter name passed here must match the function import
            // in the model.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_CreateSellLuteEnquiryRecord", userIdParameter, walletIdParameter, descriptionParameter, result, userEmail, userFullName, walletTitle);
        }

        /// <summary>
        /// Follows the same pattern: iD, errorCode and errorText are outputs the caller reads after
        /// the call.
        /// </summary>
        public virtual int USP_LikeOrUnlikeTopic(Nullable<long> userId, Nullable<long> topiocId, Nullable<int> choice, ObjectParameter iD, ObjectParameter errorCode, ObjectParameter errorText)
        {
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("UserId", userId) :
                new ObjectParameter("UserId", typeof(long));

            var topiocIdParameter = topiocId.HasValue ?
                new ObjectParameter("TopiocId", topiocId) :
                new ObjectParameter("TopiocId", typeof(long));

            // A null choice becomes an int-typed NULL instead of a dropped argument.
            var choiceParameter = choice.HasValue ?
                new ObjectParameter("Choice", choice) :
                new ObjectParameter("Choice", typeof(int));

            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("USP_LikeOrUnlikeTopic", userIdParameter, topiocIdParameter, choiceParameter, iD, errorCode, errorText);
        }
    }
}
