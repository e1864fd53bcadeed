/// <summary>
/// PageManager 가 다루는 페이지
/// </summary>
public interface IPage
{
    void Uninit();
    /// <summary>
    /// Active shows the page and Deactive hides it.
    /// </summary>
    void Active();
    void Deactive();
    void Update();
}
