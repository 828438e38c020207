/*
 * File kinds for an import, with None as the zero default.
 */
namespace GoApi.Import
{
  public enum ImportFileType
  {
    None = 0,
    Ehf = 1
  }
}
