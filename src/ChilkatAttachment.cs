namespace PELDEBEX.Library.Chilkat
{
    /// <summary>The attachment of the old frmAttachment dialog, which nothing opens.</summary>
    public interface IAttachment
    {
        string FileName { get; }
        string Extension { get; }
        void Open();
        void Save(string path);
        void Copy();
    }
}
