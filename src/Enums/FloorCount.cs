namespace Net.Obmeno.LeisureStation.Domain.Enums;

/// <summary>
/// 階数
/// </summary>
public enum FloorCount
{ 
    // 1階
    One,  

    // 2階
    Two,   

    // 3階
    Three, 

    // 4階
    Four   
}
