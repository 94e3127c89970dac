/*
 * Title, album and author text for a recording, empty strings by default; RecorderItem copies them
 * into wave tags.
 */
namespace Dalrenex.Backend
{
    public class RecordMetadata
    {
        public string Title { get; set; }

        public string Album { get; set; }

        public string Author { get; set; }

        public RecordMetadata()
        {
            Title = "";
            Album = "";
            Author = "";
        }

    }
}
