/*
 * A Windows Forms test panel for one LED driver, working through a CLEDDriver wrapper. The
 * constructor counts the attached drivers and shows the number, Open Device opens driver 0, and
 * later buttons act on the channel chosen in ChannelNum (1 to 4). The parameter buttons write into
 * the wrapper's shared LedChannelData struct and then send it, so values set by one button stay in
 * the struct for later sends. Dispose closes the device.
 */
namespace LEDDriver
{
    using System;
    using System.Windows.Forms;
    /// <summary>
    /// Summary description for Form1.
    /// </summary>
    public class Form1 : System.Windows.Forms.Form
    {
        private CLEDDriver myLEDDriver;
        private System.Windows.Forms.Button OKButton;
        private int _numDrivers;
        private System.Windows.Forms.Label DriverLabel;
        private System.Windows.Forms.Label SerialNolabel;
        private System.Windows.Forms.TextBox SerialNotextBox;
        private System.Windows.Forms.Button SetModebutton;
        private System.Windows.Forms.Label ChannelNoLabel;
        private System.Windows.Forms.NumericUpDown ChannelNum;
        private System.Windows.Forms.Button SetNormalbutton;
        private System.Windows.Forms.Button SetStrobebutton;
        private System.Windows.Forms.Button SetTriggerbutton;
        private System.Windows.Forms.Button GetSerialNobutton;
        private System.Windows.Forms.Button Openbutton;
        private System.Windows.Forms.Button Closebutton;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Form1()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            
            myLEDDriver = new CLEDDriver(this);

            // InitDevice returns a negative value after showing its own error box, so the label
            // can show a negative total.
            _numDrivers = myLEDDriver.InitDevice();

            DriverLabel.Text = "Total Drivers: " + _numDrivers.ToString();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void GetSerialNobutton_Click(object sender, EventArgs e)
        {
            SerialNotextBox.Text = myLEDDriver.GetSerialNo();
        }

        private void Openbutton_Click(object sender, EventArgs e)
        {
            // A zero or negative count from InitDevice skips opening, and _devHandle keeps its
            // previous value.
            if( _numDrivers > 0 )
                myLEDDriver.OpenDevice(0);
        }

        private void SetNormalbutton_Click(object sender, EventArgs e)
        {
            int channel = (int) ChannelNum.Value;

            // LedChannelData is a public struct field, so these assignments change the wrapper's
            // own copy in place, and that copy is what SetNormalPara pins and passes.
            myLEDDriver.LedChannelData.Normal_CurrentMax = 200;
            myLEDDriver.LedChannelData.Normal_CurrentSet = 50;
            myLEDDriver.SetNormalPara(channel);
        }

        private void SetStrobebutton_Click(object sender, EventArgs e)
        {
            int channel = (int)ChannelNum.Value;
            myLEDDriver.LedChannelData.Strobe_CurrentMax = 200;
            myLEDDriver.LedChannelData.Strobe_RepeatCnt = 1;

            // Only entries 0 to 5 of Strobe_Profile are written here. Higher entries keep whatever
            // earlier calls stored, which is zero for a fresh struct.
            myLEDDriver.SetStrobeProfileData( 0, 50 );
            myLEDDriver.SetStrobeProfileData( 1, 1000 );

            myLEDDriver.SetStrobeProfileData( 2, 20 );
            myLEDDriver.SetStrobeProfileData( 3, 10000 );

            // Writing zeros here also clears any nonzero values left in these entries by an
            // earlier call.
            myLEDDriver.SetStrobeProfileData( 4, 0 );
            myLEDDriver.SetStrobeProfileData( 5, 0 );

            myLEDDriver.SetStrobePara(channel);
        }

        private void SetTriggerbutton_Click(object sender, EventArgs e)
        {
            int channel = (int)ChannelNum.Value;


            // Trigger fields sit in the same struct as the strobe and normal fields, so those
            // values are sent unchanged along with these.
            myLEDDriver.LedChannelData.Trigger_CurrentMax = 200;
            myLEDDriver.LedChannelData.Trigger_Polarity = 0;


            myLEDDriver.SetTriggerProfileData( 0, 50 );
            myLEDDriver.SetTriggerProfileData( 1, 1000 );

            myLEDDriver.SetTriggerProfileData(2, 20);
            myLEDDriver.SetTriggerProfileData(3, 10000);

            myLEDDriver.SetTriggerProfileData( 4, 0 );
            myLEDDriver.SetTriggerProfileData( 5, 0 );

            myLEDDriver.SetTriggerPara(channel);
            
        }

        private void SetModebutton_Click(object sender, EventArgs e)
        {
            int channel = (int)ChannelNum.Value;
            // The mode is always DISABLE, whatever channel is selected.
            myLEDDriver.SetChannelMode(channel, CLEDDriver.WORK_MODE.DISABLE);

        }

        private void Closebutton_Click(object sender, EventArgs e)
        {
            myLEDDriver.CloseDevice();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Runs even if Open Device was never clicked, so it passes whatever handle is
                // stored.
                myLEDDriver.CloseDevice();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.OKButton = new System.Windows.Forms.Button();
            this.DriverLabel = new System.Windows.Forms.Label();
            this.SerialNolabel = new System.Windows.Forms.Label();
            this.SerialNotextBox = new System.Windows.Forms.TextBox();
            this.SetModebutton = new System.Windows.Forms.Button();
            this.ChannelNoLabel = new System.Windows.Forms.Label();
            this.ChannelNum = new System.Windows.Forms.NumericUpDown();
            this.SetNormalbutton = new System.Windows.Forms.Button();
            this.SetStrobebutton = new System.Windows.Forms.Button();
            this.SetTriggerbutton = new System.Windows.Forms.Button();
            this.GetSerialNobutton = new System.Windows.Forms.Button();
            this.Openbutton = new System.Windows.Forms.Button();
            this.Closebutton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.ChannelNum)).BeginInit();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(468, 369);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(118, 42);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // DriverLabel
            // 
            this.DriverLabel.AutoSize = true;
            this.DriverLabel.Location = new System.Drawing.Point(12, 22);
            this.DriverLabel.Name = "DriverLabel";
            this.DriverLabel.Size = new System.Drawing.Size(79, 13);
            this.DriverLabel.TabIndex = 1;
            this.DriverLabel.Text = "Total Drivers: 0";
            // 
            // SerialNolabel
            // 
            this.SerialNolabel.AutoSize = true;
            this.SerialNolabel.Location = new System.Drawing.Point(229, 22);
            this.SerialNolabel.Name = "SerialNolabel";
            this.SerialNolabel.Size = new System.Drawing.Size(50, 13);
            this.SerialNolabel.TabIndex = 2;
            this.SerialNolabel.Text = "SerialNo:";
            // 
            // SerialNotextBox
            // 
            this.SerialNotextBox.Location = new System.Drawing.Point(285, 15);
            this.SerialNotextBox.Name = "SerialNotextBox";
            this.SerialNotextBox.Size = new System.Drawing.Size(130, 20);
            this.SerialNotextBox.TabIndex = 3;
            // 
            // SetModebutton
            // 
            this.SetModebutton.Location = new System.Drawing.Point(15, 159);
            this.SetModebutton.Name = "SetModebutton";
            this.SetModebutton.Size = new System.Drawing.Size(150, 34);
            this.SetModebutton.TabIndex = 4;
            this.SetModebutton.Text = "Set Mode";
            this.SetModebutton.UseVisualStyleBackColor = true;
            this.SetModebutton.Click += new System.EventHandler(this.SetModebutton_Click);
            // 
            // ChannelNoLabel
            // 
            this.ChannelNoLabel.AutoSize = true;
            this.ChannelNoLabel.Location = new System.Drawing.Point(12, 123);
            this.ChannelNoLabel.Name = "ChannelNoLabel";
            this.ChannelNoLabel.Size = new System.Drawing.Size(42, 13);
            this.ChannelNoLabel.TabIndex = 6;
            this.ChannelNoLabel.Text = "Chl No:";
            // 
            // ChannelNum
            // 
            this.ChannelNum.Location = new System.Drawing.Point(60, 121);
            this.ChannelNum.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.ChannelNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ChannelNum.Name = "ChannelNum";
            this.ChannelNum.Size = new System.Drawing.Size(36, 20);
            this.ChannelNum.TabIndex = 7;
            this.ChannelNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // SetNormalbutton
            // 
            this.SetNormalbutton.Location = new System.Drawing.Point(15, 279);
            this.SetNormalbutton.Name = "SetNormalbutton";
            this.SetNormalbutton.Size = new System.Drawing.Size(150, 34);
            this.SetNormalbutton.TabIndex = 8;
            this.SetNormalbutton.Text = "Set Normal Para";
            this.SetNormalbutton.UseVisualStyleBackColor = true;
            this.SetNormalbutton.Click += new System.EventHandler(this.SetNormalbutton_Click);
            // 
            // SetStrobebutton
            // 
            this.SetStrobebutton.Location = new System.Drawing.Point(15, 319);
            this.SetStrobebutton.Name = "SetStrobebutton";
            this.SetStrobebutton.Size = new System.Drawing.Size(150, 34);
            this.SetStrobebutton.TabIndex = 9;
            this.SetStrobebutton.Text = "Set Strobe Para";
            this.SetStrobebutton.UseVisualStyleBackColor = true;
            this.SetStrobebutton.Click += new System.EventHandler(this.SetStrobebutton_Click);
            // 
            // SetTriggerbutton
            // 
            this.SetTriggerbutton.Location = new System.Drawing.Point(15, 359);
            this.SetTriggerbutton.Name = "SetTriggerbutton";
            this.SetTriggerbutton.Size = new System.Drawing.Size(150, 34);
            this.SetTriggerbutton.TabIndex = 10;
            this.SetTriggerbutton.Text = "Set Trigger Para";
            this.SetTriggerbutton.UseVisualStyleBackColor = true;
            this.SetTriggerbutton.Click += new System.EventHandler(this.SetTriggerbutton_Click);
            // 
            // GetSerialNobutton
            // 
            this.GetSerialNobutton.Location = new System.Drawing.Point(451, 12);
            this.GetSerialNobutton.Name = "GetSerialNobutton";
            this.GetSerialNobutton.Size = new System.Drawing.Size(121, 22);
            this.GetSerialNobutton.TabIndex = 11;
            this.GetSerialNobutton.Text = "Get Serial No.";
            this.GetSerialNobutton.UseVisualStyleBackColor = true;
            this.GetSerialNobutton.Click += new System.EventHandler(this.GetSerialNobutton_Click);
            // 
            // Openbutton
            // 
            this.Openbutton.Location = new System.Drawing.Point(15, 47);
            this.Openbutton.Name = "Openbutton";
            this.Openbutton.Size = new System.Drawing.Size(150, 26);
            this.Openbutton.TabIndex = 12;
            this.Openbutton.Text = "Open Device";
            this.Openbutton.UseVisualStyleBackColor = true;
            this.Openbutton.Click += new System.EventHandler(this.Openbutton_Click);
            // 
            // Closebutton
            // 
            this.Closebutton.Location = new System.Drawing.Point(436, 279);
            this.Closebutton.Name = "Closebutton";
            this.Closebutton.Size = new System.Drawing.Size(150, 26);
            this.Closebutton.TabIndex = 13;
            this.Closebutton.Text = "Close Device";
            this.Closebutton.UseVisualStyleBackColor = true;
            this.Closebutton.Click += new System.EventHandler(this.Closebutton_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(614, 439);
            this.Controls.Add(this.Closebutton);
            this.Controls.Add(this.Openbutton);
            this.Controls.Add(this.GetSerialNobutton);
            this.Controls.Add(this.SetTriggerbutton);
            this.Controls.Add(this.SetStrobebutton);
            this.Controls.Add(this.SetNormalbutton);
            this.Controls.Add(this.ChannelNum);
            this.Controls.Add(this.ChannelNoLabel);
            this.Controls.Add(this.SetModebutton);
            this.Controls.Add(this.SerialNotextBox);
            this.Controls.Add(this.SerialNolabel);
            this.Controls.Add(this.DriverLabel);
            this.Controls.Add(this.OKButton);
            this.Name = "Form1";
            this.Text = "Form1";
            ((System.ComponentModel.ISupportInitialize)(this.ChannelNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
