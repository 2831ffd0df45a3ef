/*
 * Lists UPS label formats; adding a member mid-list shifts the values noted inline.
 */
namespace EvlaVia.CarrierApi.Common.Enums.UPS {
    public enum LabelOutputType {
        GIF, // 0
        ZPL, // 1
        EPL, // 2
        SPL, // 3
        PNG // 4
    }
}
