/// <summary>
/// Builds a site-relative picture path from a size folder and a file name; size "small" with photo
/// "a.jpg" gives "/Pictures/small/a.jpg".
/// </summary>
public static class Utility {
    public static string GetPictureUrl(string photo, string size) {
        return "/Pictures/" + size + "/" + photo;
    }
}
