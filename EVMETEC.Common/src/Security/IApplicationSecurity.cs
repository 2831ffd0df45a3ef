/*
 * Declares lookups for application settings, for the users holding a setting value, and for a P21
 * user id by email.
 */
using System.Collections.Generic;

namespace EVMETEC.Common.Security;

public interface IApplicationSecurity
{
    IEnumerable<string> GetUsersWithSetting(string setting, string codeValue);
    string GetSetting(string setting);
    Dictionary<string, string> GetSettings(List<string> settingNames = null);
    string GetP21UserId(string email);
}
