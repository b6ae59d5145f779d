/// <summary>
/// Names the three ways a billboard may be rendered, numbered 0 to 2.
/// </summary>
public enum RenderBillBoardType
{
    Normal = 0,
    Horizontal = 1,
    Vertical = 2,
}
