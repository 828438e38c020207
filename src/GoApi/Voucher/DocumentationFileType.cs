namespace GoApi.Voucher
{
    public enum DocumentationFileType
    {
        /// <summary>
        /// No type
        /// </summary>
        None = 0,

        /// <summary>
        /// PDF
        /// </summary>
        Pdf = 1,

        /// <summary>
        /// Jpeg image
        /// </summary>
        ImageJpeg = 2,

        /// <summary>
        /// Png image
        /// </summary>
        ImagePng = 3,

        /// <summary>
        /// Tiff image
        /// </summary>
        ImageTiff = 4,

        /// <summary>
        /// Gif image
        /// </summary>
        ImageGif = 5,

        /// <summary>
        /// Bmp image
        /// </summary>
        ImageBmp = 6
    }
}
