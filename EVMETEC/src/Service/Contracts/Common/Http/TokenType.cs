/*
 * Token kinds; every member is described as "Bearer", so ToDescription returns "Bearer" for all
 * three.
 */
namespace EVMETEC.Service.Contracts.Common.Http
{
    public enum TokenType
    {
        [EnumDescription("Bearer")]
        Framework,
        [EnumDescription("Bearer")]
        Platform,
        [EnumDescription("Bearer")]
        Jwt
    }
}
