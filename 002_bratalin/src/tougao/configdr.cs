/// <summary>
/// 配置: 投稿页背景图片所在的目录
/// </summary>
public static class configdr
{
    public const string img_dr = "/images";
}
