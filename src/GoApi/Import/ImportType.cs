/*
 * What an import holds, with None as the zero default.
 */
namespace GoApi.Import
{
  public enum ImportType
  {
    None = 0,
    Journal = 1,
    SalesOrder = 2
  }
}
