/*
 * Helper contract: one call returns an authentication result, the other takes a FormInput and
 * returns a generic result.
 */
using GenToken.Models;

namespace GenToken.Helper
{
    public interface ICallApiHelperService
    {
        CallApiHelperService.AuthenticateResultModel GetToken();

        CallApiHelperService.GenericResultDto KiemTraThongTinCA(FormInput input);
    }
}
