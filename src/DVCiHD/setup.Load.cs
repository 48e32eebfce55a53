/*
 * Sets up a settings form when it loads and checks paths, file-name templates and characters for
 * it. On load, the window title and the dedicated-blackbox flag come from the license info. When
 * the four264 option is set, license features are checked one at a time to show or hide controls,
 * and each hidden or shrunk group pulls the groups and button row below it up and reduces the form
 * height, so the order of these steps matters. After that, cf_reset and cf_bbda_check are called
 * and pipeline naming is settled. The closing handler asks about unapplied changes while ib_dirty
 * is set, and the three cf_test helpers each return a bool.
 */
namespace PelnoVo.DVCiHD {
public partial class setup:global::System.Windows.Forms.Form {
/////////////////////////////////////////////////////////////////////////////////
/////////////////////////////////////////////////////////////////////////////////
#region Functions
/////////////////////////////////////////////////////////////////////////////////
/////////////////////////////////////////////////////////////////////////////////
#region (Helper) Functions
/////////////////////////////////////////////////////////////////////////////////
private void setup_Load(object sender, System.EventArgs e) {
// Every feature check below passes the license info by ref and counts a return of exactly 1 as
// licensed; any other value hides or disables the feature.
PelnoVoLicense	li;

li = new PelnoVoLicense();
  // With no license info, the title keeps its designer text and ib_isDedicatedBlackBox keeps
  // whatever value it already had.
  if(m_licenseInfo != null) {
  // A model name ending in "bbox" in any letter case marks a dedicated blackbox unit. Otherwise
  // ib_RunAsBlackbox makes any unit behave as one and adds a "[BBOX]" tag to the title.
  if(m_licenseInfo.unitModel.ToLower().EndsWith("bbox")) {
   if((m_licenseInfo.unitModel != null) && (m_licenseInfo.unitModel != "")) {
 this.Text = m_licenseInfo.unitModel + " SETUP";
 }
   ib_isDedicatedBlackBox = true;
   }else if(ib_RunAsBlackbox == true) {
   if((m_licenseInfo.unitModel != null) && (m_licenseInfo.unitModel != "")) {
 this.Text = m_licenseInfo.unitModel + "[BBOX] SETUP";
 }
   ib_isDedicatedBlackBox = true;
   }else {
   if((m_licenseInfo.unitModel != null) && (m_licenseInfo.unitModel != "")) {
 this.Text = m_licenseInfo.unitModel + " SETUP";
 }
   ib_isDedicatedBlackBox = false;
   }
  }
  if(li.cf_checkLicense(ref m_licenseInfo,"HTTP",false) == 1) {
 btn_httpSetup.Visible = true;
 }else {
 btn_httpSetup.Visible = false;
 }
  // Both branches load joinerEnable into the checkbox, so the stored value is kept even when the
  // checkbox is hidden.
  if(li.cf_checkLicense(ref m_licenseInfo,"RECPAUSE",false) == 1) {
 cbx_recPauseEnable.Visible	= true;
 cbx_recPauseEnable.Checked = ix_options.joinerEnable;
 }else {
 cbx_recPauseEnable.Visible	= false;
 cbx_recPauseEnable.Checked = ix_options.joinerEnable;
 }
 // The label copies the checkbox's visibility, so it must come after both branches above.
 st_recPauseEnable.Visible = cbx_recPauseEnable.Visible;
  // The advanced button is only ever made visible here, never hidden; without the license it keeps
  // its designer visibility.
  if(li.cf_checkLicense(ref m_licenseInfo,"ADVOVERLAY",false) == 1) {
 btn_advancedConfiguration.Visible = true;
 }
  // A dedicated blackbox forces recording and the delete agent on and turns overlay off unless
  // ib_bb_allowOverlay allows it. These options are overwritten before any control below reads
  // them.
  if(ib_isDedicatedBlackBox == true) {
  if(ib_bb_allowOverlay == false) {
 	ix_options.gb_overlayEnable = false;
 }
 	ix_options.bbRecordEnable		= true;
 	ix_options.deleteAgentEnable	= true;
 }
  if(ix_options.audioShowOnSetup == true) {
 wf_setupAudio();
 }
int	iosize;
// Extra form height added for the audio group; it stays 0 when the audio group is not shown.
int	hEx=0;
int	y;
string	templatestr;

  // All steps from here through the clip-control step run only when four264 is set. Without it,
  // the form keeps its designer layout and skips all license-based show/hide, ad-hoc and blackbox
  // checkbox handling, going straight to the GPIO-enable check.
  if(ix_options.four264 == true) {
 hEx = 0;
System.Drawing.Point	ppoint= gb_store.Location;
int	hdiffsr;
// Both horizontal gaps are measured before anything moves, so the original spacing between groups
// can be rebuilt after the codec group is hidden.
hdiffsr = ppoint.X - gb_quality.Location.X;
int	hdiffqv;
hdiffqv = gb_quality.Location.X - gb_vcodec.Location.X;

rb_saveAsMP4.Visible 		= true;
rb_saveAsMPG.Visible 		= true;
st_saveAs.Visible 	 		= true;

gb_vcodec.Visible			= false;
gb_fileformat.Visible		= false;

// Quality takes the codec group's X and store keeps its old offset from quality. Example: codec
// 12, quality 200, store 400 gives hdiffqv 188 and hdiffsr 200, so quality moves to 12, store
// moves to 212 and store grows 188 wider, leaving its right edge where it was.
gb_quality.Location			= new System.Drawing.Point( gb_vcodec.Location.X,		gb_quality.Location.Y );
gb_store.Location			= new System.Drawing.Point( (gb_vcodec.Location.X +hdiffsr)		,	gb_store.Location.Y		);

gb_store.Width	= gb_store.Width + hdiffqv;
// The blackbox group takes the exact rectangle of the store group.
gb_blackbox.Location	= gb_store.Location;
gb_blackbox.Size		= gb_store.Size;
	
cbx_autoRecode.Visible		= false;
cbx_trackRecordFileno.Visible	= true;

  if(ix_options.audioShowOnSetup == true) {
 // The audio group goes 6 pixels below the codec group's slot, and hEx pushes everything below it
 // down by the group height plus those 6 pixels.
 hEx = gb_audio.Height+6;
 gb_audio.Visible = true;
 gb_audio.Location = new System.Drawing.Point(gb_vcodec.Location.X,gb_vcodec.Height + gb_vcodec.Location.Y+6 );
 }else {
 hEx = 0;
 }
 // Fixed positions are set here, shifted by hEx. The later shrink steps take their offsets from
 // these values, so this block must run before them.
 Size 			= new System.Drawing.Size(668,764+hEx);
 cb_apply.Location 	= new System.Drawing.Point(169,689+hEx);
 cb_reset.Location 	= new System.Drawing.Point(287,689+hEx);
 cb_close.Location 	= new System.Drawing.Point(403,689+hEx);
 cb_licensing.Location 	= new System.Drawing.Point(12,689+hEx);
 btn_httpSetup.Location 	= new System.Drawing.Point(540,689+hEx);


 gb_overlay.Location = new System.Drawing.Point(12,250+hEx);
 gb_overlay.Size 	= new System.Drawing.Size(628,111);

 gb_gpio.Location 	= new System.Drawing.Point(12,636+hEx);
 gb_gpio.Size 		= new System.Drawing.Size(628,47);

 gb_media.Location 	= new System.Drawing.Point(12,367+hEx);
 gb_media.Size 		= new System.Drawing.Size(628,263);

// STILL STUFF
 cb_stillOpen.Location 	= new System.Drawing.Point(315,178);
 // The still-image rows get fixed positions inside the media group; the clip-hiding step later may
 // move them up into the clip rows.
 cb_resetStillFileNo.Location 	= new System.Drawing.Point(494,177);
 st_stillTemplate.Location 	= new System.Drawing.Point(14,214);
 st_stillPath.Location 	= new System.Drawing.Point(15,185);
 sle_stillTemplate.Location 	= new System.Drawing.Point(123,209);
 sle_stillPath.Location 	= new System.Drawing.Point(123,180);
 cbx_stillAddTime.Location 	= new System.Drawing.Point(498,212);
 cbx_stillAddDate.Location 	= new System.Drawing.Point(425,212);
 cbx_stillAddFileNo.Location 	= new System.Drawing.Point(317,212);
 rb_stillJPG.Location 	= new System.Drawing.Point(424,235);
 rb_stillBMP.Location 	= new System.Drawing.Point(320,235);

   // Without an OVERLAY license, or on a dedicated blackbox that disallows overlay, the overlay
   // group is removed and media takes its exact place, while gpio and the buttons keep their old
   // distances below. Example with hEx 0: hdiffsr 117, hdiffqv 269, iosize 53, so media moves to
   // 250, gpio to 519, buttons to 572, and the height drops by 117.
   if( (li.cf_checkLicense(ref m_licenseInfo,"OVERLAY",false) != 1) || ((ib_isDedicatedBlackBox == true) && (ib_bb_allowOverlay == false)) ) {
 	gb_overlay.Visible = false;

 hdiffsr		= gb_media.Location.Y - gb_overlay.Location.Y;
 hdiffqv		= gb_gpio.Location.Y - gb_media.Location.Y ;
 iosize = cb_apply.Location.Y - gb_gpio.Location.Y;

 gb_media.Location	= gb_overlay.Location;
 gb_gpio.Location	= new System.Drawing.Point(gb_gpio.Location.X,gb_media.Location.Y+hdiffqv);


 cb_apply.Location	= new System.Drawing.Point(cb_apply.Location.X,gb_gpio.Location.Y+iosize);
 cb_reset.Location	= new System.Drawing.Point(cb_reset.Location.X,gb_gpio.Location.Y+iosize);
 cb_close.Location	= new System.Drawing.Point(cb_close.Location.X,gb_gpio.Location.Y+iosize);
 cb_licensing.Location	= new System.Drawing.Point(cb_licensing.Location.X,gb_gpio.Location.Y+iosize);
 btn_httpSetup.Location= new System.Drawing.Point(btn_httpSetup.Location.X,gb_gpio.Location.Y+iosize);

Height	= Height - hdiffsr;
}else {
 
 gb_overlay.Visible = true;
  // The overlay setup button appears only when overlayShowSetup asks for it.
  if(ix_options.overlayShowSetup) {
 btn_overlay_setup.Visible = true;
 }else {
 btn_overlay_setup.Visible = false;
 }

 // When overlay is licensed, only the group's top row is kept: these detail controls are hidden
 // and the group is cut to 42 pixels tall.
 rb_overlayTop.Visible		= false;
 rb_overlayBottom.Visible	= false;
 cbx_syncTime.Visible		= false;
 cbx_extOverlay.Visible		= false;
 cbx_overlayAddLogo.Visible		= false;
 cbx_overlayAddTime.Visible		= false;
 cbx_overlayAddText.Visible	= false;
 sle_overlayTimeFormat.Visible = false;
 sle_overlayText.Visible 	= false;
 sle_overlayLogo.Visible 	= false;
 cb_overlayOpen.Visible 	= false;
 cb_clearDynamic.Visible = false;
 label8.Visible= false;
 sle_overlayLogoX.Visible= false;
 label10.Visible= false;
 sle_overlayLogoY.Visible= false;
 label11.Visible= false;
 sle_overlayLogoY.Visible= false;

 // The height is measured before and after the resize so everything below moves up by the real
 // loss, 111 - 42 = 69 pixels.
 hdiffsr = gb_overlay.Size.Height;
 gb_overlay.Size = new System.Drawing.Size(628,42);
hdiffsr = hdiffsr - gb_overlay.Size.Height;

 cb_apply.Location= new System.Drawing.Point(169,cb_apply.Location.Y - hdiffsr);
 cb_reset.Location= new System.Drawing.Point(287,cb_reset.Location.Y - hdiffsr);
 cb_close.Location= new System.Drawing.Point(403,cb_close.Location.Y - hdiffsr);
 cb_licensing.Location= new System.Drawing.Point(12,cb_licensing.Location.Y - hdiffsr);
 btn_httpSetup.Location= new System.Drawing.Point(540,btn_httpSetup.Location.Y - hdiffsr);
 gb_gpio.Location 	= new System.Drawing.Point(12,gb_gpio.Location.Y - hdiffsr);
 gb_media.Location 	= new System.Drawing.Point(12,gb_media.Location.Y - hdiffsr);

 Height	= Height - hdiffsr;
 }

  // Any of the three ad-hoc licenses makes the checkbox available, but only in captureMode 3. In
  // every other case the option is forced off, so a saved value cannot stay active while it is
  // hidden.
  if( (li.cf_checkLicense(ref m_licenseInfo,"ADHENC",false) == 1) || (li.cf_checkLicense(ref m_licenseInfo,"ADHENC4",false) == 1) || (li.cf_checkLicense(ref m_licenseInfo,"ADHENC8",false) == 1) ) {
   if(ix_options.captureMode == 3) {
 cbx_adhoc_enable.Visible = true;
 cbx_adhoc_enable.Checked = ix_options.gb_enableAdhocEncoding;
   // With the 4 or 8 variant and ad-hoc encoding on, the stored encoder ident is cleared first,
   // then passed to cf_refreshSelectedEncoder with spaces removed.
   if ( ((li.cf_checkLicense(ref m_licenseInfo,"ADHENC4",false) == 1) || (li.cf_checkLicense(ref m_licenseInfo,"ADHENC8",false) == 1)) && (ix_options.gb_enableAdhocEncoding == true) ){
 	ix_options.gx_encoder_dvcihd.encoderIdent = "";
 is_encoderIdent = ix_options.gx_encoder_dvcihd.encoderIdent.Replace(" ","" );
 cf_refreshSelectedEncoder(is_encoderIdent);
 }
 }else {
 ix_options.gb_enableAdhocEncoding = false;
 cbx_adhoc_enable.Checked = ix_options.gb_enableAdhocEncoding;
 cbx_adhoc_enable.Visible = false;
 }
 }else {
 ix_options.gb_enableAdhocEncoding = false;
 cbx_adhoc_enable.Checked = ix_options.gb_enableAdhocEncoding;
 cbx_adhoc_enable.Visible = false;
 }

  // A BLACKBOX license, or a RECORD license while running as a blackbox, counts as
  // blackbox-licensed. The delete flag is then cleared because the same checkbox covers both.
  if( (li.cf_checkLicense(ref m_licenseInfo,"BLACKBOX",false) == 1) || (li.cf_checkLicense(ref m_licenseInfo,"RECORD",false) == 1 && ib_RunAsBlackbox == true) ) {
 ib_bboxLicensed = true;
 //NOTE//Deleter Checkbox covered mutually by a Licensed Blackbox
 ib_deleteLicensed	= false;

   // Dedicated units, and units with showBBoxOptions off, show one "ENABLE BLACKBOX" box. Its
   // state follows deleteAgentEnable, and bbRecordEnable is copied from it so the two stay equal.
   if(ib_isDedicatedBlackBox == true) {
 st_bbda_enable.Visible	= true;
 cbx_bbda_enable.Text = "ENABLE BLACKBOX";
 cbx_bbda_enable.Visible	= true;
 cbx_bbRecord_enable.Visible = false;
 ix_options.bbRecordEnable	= ix_options.deleteAgentEnable;
   if(ix_options.deleteAgentEnable == true) {
 cbx_bbda_enable.Checked = true;
 cbx_bbRecord_enable.Checked = true;
 }else {
 cbx_bbda_enable.Checked 	= false;
 cbx_bbRecord_enable.Checked 	= false;
 }
}else if(ix_options.showBBoxOptions == false) {
 st_bbda_enable.Visible	= true;
 cbx_bbda_enable.Text = "ENABLE BLACKBOX";
 cbx_bbda_enable.Visible	= true;
 cbx_bbRecord_enable.Visible	= false;
 ix_options.bbRecordEnable	= ix_options.deleteAgentEnable;
   if(ix_options.deleteAgentEnable == true) {
 cbx_bbda_enable.Checked = true;
 cbx_bbRecord_enable.Checked = true;
 }else {
 cbx_bbda_enable.Checked 	= false;
 cbx_bbRecord_enable.Checked 	= false;
 }
}else {
 // Otherwise the box becomes auto-delete. The separate record box is visible only while
 // auto-delete is on, but its checked state always follows bbRecordEnable.
 st_bbda_enable.Visible	= true;
 cbx_bbda_enable.Text = "AUTO-DELETE MEDIA";
 cbx_bbda_enable.Visible	= true;
   if(ix_options.deleteAgentEnable == true) {
 cbx_bbda_enable.Checked = true;
 cbx_bbRecord_enable.Visible = true;
 }else {
 cbx_bbda_enable.Checked 	= false;
 cbx_bbRecord_enable.Visible	= false;
 }
   if(ix_options.bbRecordEnable == true) {
 cbx_bbRecord_enable.Checked = true;
 }else {
 cbx_bbRecord_enable.Checked = false;
 }
}
 }else {
 //NOTE//Recorder Checkbox covered mutually by a Licensed Blackbox
 ib_bboxLicensed = false;
   // An unlicensed dedicated unit shows the checkbox as a notice, and both options are forced off.
   if(ib_isDedicatedBlackBox == true) {
 ib_deleteLicensed = false;
 st_bbda_enable.Visible = true;
 cbx_bbda_enable.Text = "BBOX NOT LICENSED";
 cbx_bbda_enable.Visible = true;
 cbx_bbRecord_enable.Visible = false;
 ix_options.bbRecordEnable = ix_options.deleteAgentEnable = false;
   if(ix_options.deleteAgentEnable == true) {
 cbx_bbda_enable.Checked = true;
 cbx_bbRecord_enable.Checked = true;
 }else {
 cbx_bbda_enable.Checked 	= false;
 cbx_bbRecord_enable.Checked 	= false;
 }
}else {
 cbx_bbda_enable.Text = "AUTO-DELETE MEDIA";
  // Units that are not blackboxes offer auto-delete only with a STOREMGR license, and blackbox
  // recording is turned off either way. Without that license, every related option and checkbox is
  // cleared and hidden.
  if(li.cf_checkLicense(ref m_licenseInfo,"STOREMGR",false) == 1) {
 ib_deleteLicensed = true;
 ix_options.bbRecordEnable = false;
 st_bbda_enable.Visible = false;
 cbx_bbda_enable.Visible = true;
 cbx_bbRecord_enable.Visible = false;
   if(ix_options.deleteAgentEnable == true) {
 cbx_bbda_enable.Checked = true;
 }else {
 cbx_bbda_enable.Checked = false;
 }
   if(ix_options.bbRecordEnable == true) {
 cbx_bbRecord_enable.Checked = true;
 }else {
 cbx_bbRecord_enable.Checked = false;
 }
}else {
 ib_deleteLicensed = false;
 ix_options.bbRecordEnable = false;
 ix_options.deleteAgentEnable = false;
 st_bbda_enable.Visible = false;
 cbx_bbda_enable.Visible = false;
 cbx_bbRecord_enable.Visible = false;
   if(ix_options.deleteAgentEnable == true) {
 cbx_bbda_enable.Checked = true;
 }else {
 cbx_bbda_enable.Checked = false;
 }
   if(ix_options.bbRecordEnable == true) {
 cbx_bbRecord_enable.Checked = true;
 }else {
 cbx_bbRecord_enable.Checked = false;
 }
 }
 }
 }
	
   // On a dedicated blackbox the media group is hidden and gpio moves into its place. The buttons
   // keep their distance below gpio, and the form shrinks by the old media-to-gpio gap.
   if(ib_isDedicatedBlackBox == true) {
 gb_blackbox.Visible = true;
 gb_media.Visible 	= false;
 hdiffsr = gb_gpio.Location.Y - gb_media.Location.Y ;
 iosize = cb_apply.Location.Y - gb_gpio.Location.Y;
	
 gb_gpio.Location	= gb_media.Location;
 cb_apply.Location	= new System.Drawing.Point(cb_apply.Location.X,gb_gpio.Location.Y+iosize);
 cb_reset.Location	= new System.Drawing.Point(cb_reset.Location.X,gb_gpio.Location.Y+iosize);
 cb_close.Location	= new System.Drawing.Point(cb_close.Location.X,gb_gpio.Location.Y+iosize);
 cb_licensing.Location	= new System.Drawing.Point(cb_licensing.Location.X,gb_gpio.Location.Y+iosize);
 btn_httpSetup.Location= new System.Drawing.Point(btn_httpSetup.Location.X,gb_gpio.Location.Y+iosize);
 Height	= Height - hdiffsr;
 }

   // Without GPIO the group is hidden and the buttons move up so reset sits 8 pixels below the
   // group's old top. Example: gpio at 519 and reset at 572 gives hdiffsr 45, so reset moves to
   // 527.
   if(li.cf_checkLicense(ref m_licenseInfo,"GPIO",false) != 1) {
 gb_gpio.Visible = false;
 y = 8;
 hdiffsr = cb_reset.Location.Y-gb_gpio.Location.Y - y;

 cb_apply.Location	= new System.Drawing.Point(cb_apply.Location.X,cb_apply.Location.Y - hdiffsr);
 cb_reset.Location	= new System.Drawing.Point(cb_reset.Location.X,cb_reset.Location.Y - hdiffsr);
 cb_close.Location	= new System.Drawing.Point(cb_close.Location.X,cb_close.Location.Y - hdiffsr);
 cb_licensing.Location	= new System.Drawing.Point(cb_licensing.Location.X,cb_licensing.Location.Y - hdiffsr);
 btn_httpSetup.Location= new System.Drawing.Point(btn_httpSetup.Location.X,btn_httpSetup.Location.Y - hdiffsr);
 Height	= Height - hdiffsr;
 }else {
 
   if(gb_gpio.Visible == false) {
 gb_gpio.Visible = true;
 }
 }
  // Clip controls stay only if CLIP, COABIS or IMREMOTE is licensed. Otherwise, while media is
  // visible, the still rows take the clip rows' places, and the format buttons, media group,
  // buttons and form all shrink by the still-to-clip row gap.
  if( (li.cf_checkLicense(ref m_licenseInfo,"CLIP",false) != 1) && (li.cf_checkLicense(ref m_licenseInfo,"COABIS",false) != 1) && (li.cf_checkLicense(ref m_licenseInfo,"IMREMOTE",false) != 1) ) {
   if(gb_media.Visible == true) {
 hdiffsr = st_stillPath.Location.Y - st_clipPath.Location.Y;

 st_clipPath.Visible 	= false;
 st_clipPrefix.Visible 	= false;
 sle_clipPath.Visible 	= false;
 sle_clipTemplate.Visible= false;
 cb_clipOpen.Visible 	= false;
 cb_resetClipFileNo.Visible= false;
 cbx_clipAddDate.Visible = false;
 cbx_clipAddTime.Visible = false;
 cbx_clipAddFileNo.Visible = false;

 st_stillPath.Location	= st_clipPath.Location;
 st_stillTemplate.Location	= st_clipPrefix.Location;
 sle_stillPath.Location	= sle_clipPath.Location;
 sle_stillTemplate.Location	= sle_clipTemplate.Location;
 cb_stillOpen.Location	= cb_clipOpen.Location;
 cb_resetStillFileNo.Location= cb_resetClipFileNo.Location;
 cbx_stillAddDate.Location= cbx_clipAddDate.Location;
 cbx_stillAddTime.Location= cbx_clipAddTime.Location;
 cbx_stillAddFileNo.Location= cbx_clipAddFileNo.Location;
 rb_stillBMP.Location	 	= new System.Drawing.Point(rb_stillBMP.Location.X,rb_stillBMP.Location.Y - hdiffsr);
 rb_stillJPG.Location	 	= new System.Drawing.Point(rb_stillJPG.Location.X,rb_stillJPG.Location.Y - hdiffsr);

 cb_apply.Location	= new System.Drawing.Point(cb_apply.Location.X,cb_apply.Location.Y - hdiffsr);
 cb_reset.Location	= new System.Drawing.Point(cb_reset.Location.X,cb_reset.Location.Y - hdiffsr);
 cb_close.Location	= new System.Drawing.Point(cb_close.Location.X,cb_close.Location.Y - hdiffsr);
 cb_licensing.Location	= new System.Drawing.Point(cb_licensing.Location.X,cb_licensing.Location.Y - hdiffsr);
 btn_httpSetup.Location= new System.Drawing.Point(btn_httpSetup.Location.X,btn_httpSetup.Location.Y - hdiffsr);

 gb_media.Height= gb_media.Height - hdiffsr;

 Height	= Height - hdiffsr;
 }
 }else {
 st_clipPath.Visible 	= true;
 st_clipPrefix.Visible 	= true;
 sle_clipPath.Visible 	= true;
 sle_clipTemplate.Visible= true;
 cb_clipOpen.Visible 	= true;
 cb_resetClipFileNo.Visible= true;
 cbx_clipAddDate.Visible = true;
 cbx_clipAddTime.Visible = true;
 cbx_clipAddFileNo.Visible = true;
 }
 }
  // This runs whether or not four264 is set: with no gpio object, the group stays on the form but
  // cannot be used.
  if(ix_gpio == null) {
 gb_gpio.Enabled = false;
 }
 // Both are called only after every layout and option change above, and before the pipeline
 // checkbox is evaluated.
 cf_reset();
 cf_bbda_check();
   // The pipeline box is hidden in single mode, or when license info exists but PIPELINE is not
   // licensed; with no license info it keeps its visibility.
   if(rb_mode_single.Checked == true) {
 cbx_pipelineMode.Visible = false;
 }else if((m_licenseInfo != null) && (li.cf_checkLicense(ref m_licenseInfo,"PIPELINE",false) != 1) ) {
 cbx_pipelineMode.Visible = false;
 }	

   // If pipeline naming was saved but its box is hidden, the option is turned off and the routine
   // template is loaded. The box is checked, the loading flags are cleared, and only then is it
   // unchecked, so the final change to unchecked happens with ib_formLoading already false.
   if(ix_options.usePipelineNaming == true) {
   if(cbx_pipelineMode.Visible == false) {
 ix_options.usePipelineNaming = false;
 cbx_pipelineMode.Checked = true; //NOTE//Force non-pipeline mode configuration
 ib_formLoading = false;
 ib_firstLoad = false;
 cbx_pipelineMode.Checked = false;
 sle_storeTemplate.Text = ix_options.gx_encoder_dvcihd.recordFileTemplate;
 }else {
 // The pipeline template is used, and the automatic date, time and file-number options are hidden.
 cbx_pipelineMode.Checked = true;
 sle_storeTemplate.Text = ix_options.gx_encoder_dvcihd.recordFileTemplatePipeline;
 cbx_storeAddDate.Visible = false;
 cbx_storeAddTime.Visible = false;
 cbx_storeAddFileNo.Visible = false;
 cb_resetStoreFileNo.Visible = false;
 cbx_trackRecordFileno.Visible = false;
 }
 }else {
 cbx_pipelineMode.Checked = false;
 sle_storeTemplate.Text = ix_options.gx_encoder_dvcihd.recordFileTemplate;
 cbx_storeAddDate.Visible = true;
 cbx_storeAddTime.Visible = true;
 cbx_storeAddFileNo.Visible = true;
 cb_resetStoreFileNo.Visible = true;
 cbx_trackRecordFileno.Visible = true;
 }
//NOTE//RESET the store template if we change that naming scheme
//NOTE//This is one that neesd scrubbing
templatestr			= fentaVex.stripUnicodeCharacters(sle_storeTemplate.Text);
  // A difference between the stripped text and the original shows something was removed or
  // translated. The template is replaced and the form is marked dirty, so closing will ask to
  // apply or discard the change.
  if(templatestr != sle_storeTemplate.Text) {
 sle_storeTemplate.Text = templatestr;
 ib_dirty = true;
 System.Windows.Forms.MessageBox.Show("Your Routine template contained unicode characters marked as problematic.\n" + "These have been translated or removed\n\n" + "Please check template proceeding","Unicode Characters In Routine Record Template",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand,System.Windows.Forms.MessageBoxDefaultButton.Button1);
 }
// Cleared only at the end, after every programmatic control change above.
ib_formLoading = false;
ib_firstLoad = false;

}// setup_Load
private void setup_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
 // Moving focus to the close button first takes focus away from any control being edited before
 // ib_dirty is read.
 cb_close.Focus();
System.Windows.Forms.DialogResult	x;
  if(ib_dirty == true) {
 x = System.Windows.Forms.MessageBox.Show("You have made changes which have not yet been applied\n\nDo you want to SaveChanges(Yes) QuitWithoutSaving(No) or Cancel","UNSAVED CHANGES",System.Windows.Forms.MessageBoxButtons.YesNoCancel,System.Windows.Forms.MessageBoxIcon.Hand,System.Windows.Forms.MessageBoxDefaultButton.Button1);
   // Yes applies the changes and lets the close go ahead. No discards them by clearing the dirty
   // and encoder-restart flags. Cancel sets e.Cancel so the form stays open.
   switch(x) {
  case System.Windows.Forms.DialogResult.Yes:
 	cf_apply();
 	break;
  case System.Windows.Forms.DialogResult.No:
 	ib_dirty = false;
 	ib_requireEncoderRestart = false; 
 break;
  case System.Windows.Forms.DialogResult.Cancel:
 	e.Cancel = true;
 	break;
}
// switch
}// if ib_dirty
}// setup_FormClosing

#endregion (Helper) Functions

#endregion Functions

#region cf_testPath
/// <summary>
/// Checks that a folder can be written to by creating, closing and deleting a test file there. Any
/// exception from these steps returns false instead of being raised.
/// </summary>
bool cf_testPath(string path) {
	// test path
System.IO.StreamWriter	writer;
string				filename;
	// build test file name
	filename = path + @"\_dvcitest.asf";
							
	// try to create file
	try {
			writer = System.IO.File.CreateText(filename);
			writer.Close();
			
			// delete test file
			System.IO.File.Delete(filename);
							
			// all OK
			return(true);
		}catch {
			return(false);
		}
}// cf_testPath
#endregion

#region cf_testTemplate
/// <summary>
/// Accepts a template only if the file names it makes will be unique. A file number, added or
/// written as ${fileno, is enough. With automatic time, a date is also needed, added or as ${day.
/// Without automatic time, ${day, ${hr, ${min and ${sec must all appear. Example: addTime true,
/// addDate false, "cam_${day}" returns true and "cam" returns false.
/// </summary>
private bool cf_testTemplate(string template, bool addFileno, bool addDate, bool addTime) {
	// test if the template contains enough info to make filenames unique	
	if((addFileno == true) || (template.Contains("${fileno") == true)) {
		// fileno ok
		return(true);
	}
	// if not use automatic filename expansion
	// but then need time if no fileno
	if(addTime == true) {
		// The template is read only when addFileno is false, and then it must not be null because
		// Contains is called on it.
		if(addDate == true) {
			// date OK
			return(true);
		}else {
				// check only day
			if(template.Contains("${day")) {
				return(true);
			}// day
			return(false);
		}// date else
	}else {	// test all time vars
		if(	(template.Contains("${day")) &&
			(template.Contains("${hr")) &&
			(template.Contains("${min")) &&
			(template.Contains("${sec")) ) {
			// date and time ok
			return(true);
		}
		return(false);
	}
}// cf_testTemplate
#endregion cf_testTemplate

#region cf_testCharacters
/// <summary>
/// Double quote and pipe are always rejected; slash and backslash are rejected too unless path
/// characters are allowed. Example: "a/b" returns false by default and true with bAllowPathChars
/// set.
/// </summary>
public static bool cf_testCharacters(string template,bool bAllowPathChars = false) {
	if(bAllowPathChars == true) {
		if(template.IndexOfAny(new []{'"','|'}) != -1) {
			return(false);
		}
	}else {
		if(template.IndexOfAny(new []{'"','|','/','\\'}) != -1) {
			return(false);
		}
	}
	return(true);
}// cf_testCharacters
#endregion cf_testCharacters

}// setup

}// NameSpace
