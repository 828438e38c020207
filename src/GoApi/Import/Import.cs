/*
 * Represents one import batch: its description, date, type, lines, sales orders, optional attached
 * file and change time. Id and IsPosted have internal setters, and ImportService fills them: Save
 * sets Id and Post sets IsPosted.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using GoApi.Core;
using GoApi.SalesOrders;
using System;

namespace GoApi.Import
{
  public class Import : DataObject
  {
    #region Constructors

    public Import()
      : base()
    {
      // Both lists start empty rather than null, so callers can add lines or orders at once; File
      // stays null until set.
      ImportLines = new List<ImportLine>();
      this.SalesOrders = new List<SalesOrder>();

    }



    #endregion

    #region Properties

    #region Id

    /// <summary>
    /// Id stays null until ImportService.Save stores the Guid it gets back.
    /// </summary>
    [Key]
    public Guid? Id { get; internal set; }

    #endregion

    #region Description

    public string Description { get; set; }

    #endregion

    #region Date

    public DateTimeOffset Date { get; set; }

    #endregion

    #region Type

    public ImportType Type { get; set; }

    #endregion

    #region IsPosted

    /// <summary>
    /// ImportService.Post sets this to true after it sends the post request.
    /// </summary>
    public bool IsPosted { get; internal set; }

    #endregion

    #region ImportLines

    public List<ImportLine> ImportLines { get; set; }

    #endregion

    #region SalesOrders

        public List<SalesOrder> SalesOrders { get; set; }

     #endregion

        #region File

        public ImportFile File { get; set; }
        #endregion

        #region LastChanged
        public DateTimeOffset LastChanged { get; internal set; }
    #endregion
    #endregion
  }
}
