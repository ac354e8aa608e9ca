/*
 * Drives the account flows end to end through CMService: sign-up, mailed verification codes,
 * sign-in, log-out, password reset and change, deletion, and Facebook sign-in.
 * UserBL.IsAuthenticationTokenValid then checks what the stored session state has become. Each
 * test works on its own user, made by Accounts.NewUserName or Accounts.SignedIn, so no test reads
 * another test's data. Responses are judged by Result, where 1 is success and 0 is failure, and by
 * the ErrorCode the service gives for each refusal.
 */
using PrivoRo.BusinessLayer.User;
using PrivoRo.Models.Common;
using PrivoRo.Models.User;
using PrivoRo.Services;
using Xunit;

namespace PrivoRo.Tests
{
    public class AccountTests
    {
        /// <summary>
        /// xUnit builds a new instance of this class for each test, so every test gets its own
        /// CMService.
        /// </summary>
        private readonly CMService _Service = new CMService();

        [Fact]
        public void SignUpRefusesATakenUserName()
        {
            string _UserName = Accounts.NewUserName();
            Accounts.SignUp(_Service, _UserName, "secret1", out CommonServiceResponse<SignUpSignInResult> _First);
            // The second sign-up reuses the same name with another password, so only the first may
            // succeed and return a token.
            Accounts.SignUp(_Service, _UserName, "other22", out CommonServiceResponse<SignUpSignInResult> _Second);

            Assert.Equal(1, _First.Result);
            Assert.False(string.IsNullOrEmpty(_First.Result_value.AuthenticationToken));
            Assert.Equal(0, _Second.Result);
            Assert.Equal("User name already exists.", _Second.Error_value.ErrorText);
        }

        [Fact]
        public void SignUpVerificationTakesOnlyTheLatestMailedCode()
        {
            string _UserName = Accounts.NewUserName();
            UserBasicInfoViewModel _User = Accounts.SignUp(_Service, _UserName, "secret1", out _);
            string _FirstCode = Accounts.LastCodeMailedTo(_UserName);
            // Sign-in works before verification, but the token it returns is not yet valid: the
            // check answers error 112 instead of the user's ID.
            string _Token = Accounts.SignIn(_Service, _UserName, "secret1").Result_value.AuthenticationToken;
            Assert.Equal(112, new UserBL().IsAuthenticationTokenValid(_Token).Error_value.ErrorCode);

            // Resending to an email account returns the user's ID, as the next assertion expects,
            // and mails a code again, which is read back below.
            CommonServiceResponse<long> _Resent = _Service.ResendSignupVerificationToken(new UserBasicInfoViewModel { UserName = _UserName, AccountType = UserAccountType.Email });
            Assert.Equal(_User.UserID, _Resent.Result_value);
            string _SecondCode = Accounts.LastCodeMailedTo(_UserName);

            // The resent code may equal the first one; only when they differ can the test show
            // that the older code is refused.
            if (_FirstCode != _SecondCode)
            {
                Assert.Equal(0, _Service.SignupVerification(new VerificationViewModel { UserId = _User.UserID, VerificationToken = _FirstCode }).Result);
            }
            Assert.Equal(1, _Service.SignupVerification(new VerificationViewModel { UserId = _User.UserID, VerificationToken = _SecondCode }).Result);
            // Verifying with the latest code makes the earlier token valid, so the check now gives
            // the user's ID.
            Assert.Equal(_User.UserID, new UserBL().IsAuthenticationTokenValid(_Token).Result_value);
            // Once the account is verified, a further resend is refused with error code 110.
            Assert.Equal(110, _Service.ResendSignupVerificationToken(new UserBasicInfoViewModel { UserName = _UserName, AccountType = UserAccountType.Email }).Error_value.ErrorCode);
        }

        [Fact]
        public void SignInChecksThePassword()
        {
            var _User = Accounts.SignedIn(_Service);

            CommonServiceResponse<SignUpSignInResult> _Wrong = Accounts.SignIn(_Service, _User.UserName, "wrong");
            // A user name that was never signed up fails the same way a wrong password does, with
            // Result 0.
            CommonServiceResponse<SignUpSignInResult> _Unknown = Accounts.SignIn(_Service, Accounts.NewUserName(), "secret1");

            Assert.Equal(0, _Wrong.Result);
            Assert.Equal(0, _Unknown.Result);
            // The failed sign-ins leave the existing session token valid.
            Assert.Equal(_User.UserId, new UserBL().IsAuthenticationTokenValid(_User.Token).Result_value);
        }

        [Fact]
        public void LogOutEndsTheToken()
        {
            var _User = Accounts.SignedIn(_Service);

            CommonServiceResponse<bool> _LogOut = _Service.LogOutUser(new CommonServiceRequestWithToken<string> { AuthenticationToken = _User.Token });
            CommonServiceResponse<long> _Check = new UserBL().IsAuthenticationTokenValid(_User.Token);

            Assert.Equal(1, _LogOut.Result);
            // An ended token and a token that never existed both give error 103.
            Assert.Equal(0, _Check.Result);
            Assert.Equal(103, _Check.Error_value.ErrorCode);
            Assert.Equal(103, new UserBL().IsAuthenticationTokenValid("no-such-token").Error_value.ErrorCode);
        }

        [Fact]
        public void ResetPasswordNeedsTheVerifiedCode()
        {
            var _User = Accounts.SignedIn(_Service);
            Assert.Equal(1, _Service.VerifyUserName(new UserVerificationViewModel { UserName = _User.UserName, AccountType = UserAccountType.Email }).Result);
            string _Code = Accounts.LastCodeMailedTo(_User.UserName);

            // A reset fails before any code has been verified, and so does verifying a wrong code;
            // the reset goes through only after the mailed code is verified.
            Assert.Equal(0, _Service.ResetPassword(new ResetPasswordViewModel { UserName = _User.UserName, Password = "early1" }).Result);
            Assert.Equal(0, _Service.VerifyResetPasswordToken(new ResetPasswordViewModel { UserName = _User.UserName, VerificationToken = "000000x" }).Result);
            Assert.Equal(1, _Service.VerifyResetPasswordToken(new ResetPasswordViewModel { UserName = _User.UserName, VerificationToken = _Code }).Result);
            Assert.Equal(1, _Service.ResetPassword(new ResetPasswordViewModel { UserName = _User.UserName, Password = "newpass1" }).Result);

            // The old password stops working and the new one signs in.
            Assert.Equal(0, Accounts.SignIn(_Service, _User.UserName, "secret1").Result);
            Assert.Equal(1, Accounts.SignIn(_Service, _User.UserName, "newpass1").Result);
        }

        [Fact]
        public void ChangePasswordStartsANewSession()
        {
            var _User = Accounts.SignedIn(_Service);

            // The user is found by the token alone; the request carries only the new password.
            CommonServiceResponse<SignUpSignInResult> _Changed = _Service.ChangePassword(new CommonServiceRequestWithToken<ResetPasswordViewModel> { AuthenticationToken = _User.Token, RequestParam = new ResetPasswordViewModel { Password = "changed1" } });

            Assert.Equal(1, _Changed.Result);
            // The token used for the change is no longer valid, while the token returned by the
            // change belongs to the same user.
            Assert.Equal(0, new UserBL().IsAuthenticationTokenValid(_User.Token).Result);
            Assert.Equal(_User.UserId, new UserBL().IsAuthenticationTokenValid(_Changed.Result_value.AuthenticationToken).Result_value);
            Assert.Equal(1, Accounts.SignIn(_Service, _User.UserName, "changed1").Result);
        }

        [Fact]
        public void DeletedAccountCanNoLongerSignIn()
        {
            var _User = Accounts.SignedIn(_Service);

            Assert.Equal(1, _Service.DeleteAccount(new CommonServiceRequestWithToken<string> { AuthenticationToken = _User.Token }).Result);

            Assert.Equal(0, new UserBL().IsAuthenticationTokenValid(_User.Token).Result);
            // Signing in to a deleted account is refused with error code 111.
            Assert.Equal(111, Accounts.SignIn(_Service, _User.UserName, "secret1").Error_value.ErrorCode);
        }

        [Fact]
        public void FacebookSignInNeedsTheAccountsFacebookId()
        {
            string _UserName = Accounts.NewUserName();
            _Service.UserSignUp(new UserBasicInfoViewModel { UserName = _UserName, FirstName = "Test", AccountType = UserAccountType.Facebook, FacebookId = "fb" + _UserName });
            System.Func<string, CommonServiceResponse<SignUpSignInResult>> _SignIn = f => _Service.UserSignIn(new UserBasicInfoViewModel { UserName = _UserName, AccountType = UserAccountType.Facebook, FacebookId = f });

            // A Facebook sign-in with another ID, or with no ID at all, is refused with 104; only
            // the ID given at sign-up succeeds.
            Assert.Equal(104, _SignIn("fb-someone-else").Error_value.ErrorCode);
            Assert.Equal(104, _SignIn(null).Error_value.ErrorCode);
            Assert.Equal(1, _SignIn("fb" + _UserName).Result);
        }
    }
}
