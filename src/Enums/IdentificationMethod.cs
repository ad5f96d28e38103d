namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// 本人確認方法
/// </summary>
public enum IdentificationMethod
{
    IC,

    QRCode,

    ICandQRCode
}
