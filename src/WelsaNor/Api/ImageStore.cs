using WelsaNor.Models;

namespace WelsaNor.Api;

// The images of ad {id} of type {advType} are the files in <images folder>/{advType}/{id}/, served at /lib/{advType}/{id}/{file}.
public class ImageStore(string folder)
{
    public List<string> Urls(string advType, int id)
    {
        var dir = Path.Combine(folder, advType, id.ToString());
        if (!Directory.Exists(dir))
            return new();

        // Ordinal sorting gives the same order on every call, whatever order the file system
        // returns. Escaping keeps spaces and similar characters valid in the URL.
        return Directory.GetFiles(dir)
            .Select(f => Path.GetFileName(f))
            .Order(StringComparer.Ordinal)
            .Select(f => $"/lib/{advType}/{id}/{Uri.EscapeDataString(f)}")
            .ToList();
    }

    /// <summary>
    /// The poster is the first name in ordinal order, so "01.jpg" comes before "a.jpg". NoImageUrl
    /// is used when the folder is missing or empty.
    /// </summary>
    public string Poster(string advType, int id) => Urls(advType, id).FirstOrDefault() ?? ConstantVars.NoImageUrl;
}
