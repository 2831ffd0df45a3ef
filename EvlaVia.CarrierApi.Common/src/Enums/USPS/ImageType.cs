/*
 * Lists USPS label image formats; NONE is last, so it is not the zero default.
 */
namespace EvlaVia.CarrierApi.Common.Enums.USPS {
    public enum ImageType {
        PDF,
        TIFF,
        JPG,
        SVG,
        ZPL203DPI,
        ZPL300DPI,
        LABEL_BROKER,
        NONE
    }
}
