using System.ComponentModel.DataAnnotations;
using GoApi.Core;
using System;

namespace GoApi.Import
{
  public class ImportStatus : DataObject
  {
    #region Properties

    #region Id

    [Key]
    public Guid? Id { get; internal set; }

    #endregion

    #region IsPosting

    /// <summary>
    /// Import in progress
    /// </summary>
    public bool IsPosting { get; internal set; }

    #endregion

    #region IsPosted

    /// <summary>
    /// Import has been posted
    /// </summary>
    public bool IsPosted { get; internal set; }

    #endregion

    #region HasError

    /// <summary>
    /// Import has posting error
    /// </summary>
    public bool HasError { get; internal set; }

    #endregion

    #region ErrorDescription

    /// <summary>
    /// Posting error description
    /// </summary>
    public string ErrorDescription { get; internal set; }

    #endregion

    #region CanBePosted

    /// <summary>
    /// Import can be posted
    /// </summary>
    public bool CanBePosted { get; set; }

    #endregion

    #endregion
  }
}
