/*
 * Declares a click-event delegate with the usual sender and EventArgs pair.
 */
using System;

namespace PelnoVo.DVCiHD
{
  public delegate void FS_storeClickEvent(object sender, EventArgs e);
}
