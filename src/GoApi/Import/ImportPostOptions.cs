/*
 * Settings for ImportService.Post; by default Post waits for completion, with no time limit.
 */
using System;

namespace GoApi.Import
{
  public class ImportPostOptions
  {
    public ImportPostOptions()
    {
      WaitUntilCompletion = true;
      // Zero means no limit, because Post checks the timeout only when it is above zero.
      WaitTimeout = TimeSpan.FromSeconds(0);
    }

    public bool WaitUntilCompletion { get; set; }
    public TimeSpan WaitTimeout { get; set; }
  }
}
