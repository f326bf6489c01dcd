/*
 * Provides the connection-settings panel for a Visual Studio data connection. The panel works in
 * two modes: a host name, where an optional instance number becomes a port, or an ODBC data
 * source, whose server name is looked up through Configuration. LoadProperties copies the current
 * values from Site into the controls. After that, every control event goes through SetProperty,
 * which writes the edited value back to Site and then calls updateUI to enable the controls that
 * fit the chosen mode. The grey "hostname:port" text in the server box is a placeholder and is
 * treated as an empty host everywhere.
 */
namespace HXEToolBox.DDEXSupport {
	using System;
	using System.Windows.Forms;
	using Sap.Data.Hana;
	using System.Drawing;

	public class HANAsqlConnectionUIControl : Microsoft.VisualStudio.Data.Framework.DataConnectionUIControl {
		/// <summary>
		/// Used only when turning a port back into an instance number.
		/// </summary>
		private const int BASE_PORT = 30000;
		/// <summary>
		/// Base of the port calculation: instance 0 gives 30013, and instance 90 gives 39013.
		/// </summary>
		private const int DEFAULT_SYSTEMDB_PORT = 30013;

		/// <summary>
		/// Useful flag; if true
		/// we are in the load-the-control phase and should ignore
		/// events
		/// </summary>
		private bool _loading = false;

		private Configuration _config;

		/// <summary>
		/// InitializeComponent must run first, because it creates the combo box that the ODBC data
		/// source names are added to.
		/// </summary>
		public HANAsqlConnectionUIControl() {
			this.InitializeComponent();
			_config = new Configuration();
			foreach (string ds in Configuration.GetODBCDataSources())
			{
				dataSourceComboBox.Items.Add(ds);
			}
            this.updateUI() ;
        }

		#region Base class overrides 

		public override void LoadProperties() {

			// Assigning Text or Checked below raises TextChanged and CheckedChanged, which reach
			// SetProperty; while this flag is set, those events do not write the half-loaded
			// values back to Site.
			this._loading = true;
			try {
				// fill in the UI with known values
				string dataSourceName = this.Site[HANAsqlConnectionProperties.DataSourceNameKey] as string;
				string host = this.Site[HANAsqlConnectionProperties.ServerNameKey] as string;
				string databaseName = this.Site[HANAsqlConnectionProperties.DatabaseNameKey] as string;
				string user = this.Site[HANAsqlConnectionProperties.UserIDKey] as string;
				string password = this.Site[HANAsqlConnectionProperties.PasswordKey] as string;

				// A non-blank data source name selects ODBC mode. Otherwise host mode is used, and
				// the server and database fields are filled instead.
				if(dataSourceName != null && dataSourceName.Trim().Length > 0) {
					odbcDSRadioButton.Checked = true;
					dataSourceComboBox.Text = dataSourceName;
				}
				else {
					hostRadioButton.Checked = true;

					// A missing database name, or "SYSTEMDB" in any letter case, selects the
					// system database radio button; any other name selects tenant mode and is
					// shown in the box.
					if(string.IsNullOrEmpty(databaseName)) {
						databaseNameTextBox.Text = null;
						systemDatabaseRadioButton.Checked = true;
                    }
					else if(databaseName.ToUpper().Equals("SYSTEMDB")) {
						databaseNameTextBox.Text = null;
						systemDatabaseRadioButton.Checked = true;
					}
					else {
						databaseNameTextBox.Text = databaseName;
						tenantDatabaseRadioButton.Checked = true;
					}

					if(string.IsNullOrEmpty(host)) {
						serverNameTextBox.Text = "hostname:port";
						serverNameTextBox.ForeColor = Color.Silver;
					}
					else {
						serverNameTextBox.Text = host;
						serverNameTextBox.ForeColor = Color.Black;
						// An explicit port after a colon makes the instance number meaningless, so
						// its box is disabled; updateUI applies the same rule later.
						if(serverNameTextBox.Text == ("hostname:port") || serverNameTextBox.Text.IndexOf(":") == -1) {
							instanceNumberTextBox.Enabled = true;
						}
						else {
							instanceNumberTextBox.Enabled = false;
						}
					}
				}

				userNameTextBox.Text = user;
				passwordTextBox.Text = password;

				this.updateUI() ;
				this.Update();
			}
			catch (System.FormatException e) {
				System.Console.WriteLine(e.Message);
			}
			finally {
				//remove the flag
				this._loading = false;
			}
		}


		#endregion
		#region event handlers
		/// <summary>
		/// Shared handler for every editable control. It picks the Site key to update from the
		/// sender and does nothing during LoadProperties.
		/// </summary>
		private void SetProperty(object sender, System.EventArgs e) {
			//if we are in the middle of setting stuff up, don't trigger change events
			if (!this._loading) {
				if(sender == this.dataSourceComboBox)
					this.Site[HANAsqlConnectionProperties.DataSourceNameKey] = this.dataSourceComboBox.Text.Trim() ;
				else if(sender == this.userNameTextBox)
					this.Site[HANAsqlConnectionProperties.UserIDKey] = this.userNameTextBox.Text.Trim() ;
				else if(sender == this.passwordTextBox)
					this.Site[HANAsqlConnectionProperties.PasswordKey] = this.passwordTextBox.Text ;
				else if (sender == this.serverNameTextBox || sender == this.instanceNumberTextBox) {
					// Keeps the placeholder text out of Site, so an untouched box stores an empty
					// host.
					string host = serverNameTextBox.Text == "hostname:port" ? "" : serverNameTextBox.Text.Trim();

					// Editing either the host or the instance number rebuilds the combined server
					// string, for example "myhost" with instance "00" becomes "myhost:30013".
					this.Site[HANAsqlConnectionProperties.ServerNameKey] =
						this.GetDatabaseServer(host,
						instanceNumberTextBox.Text.Trim(),
						systemDatabaseRadioButton.Checked);
				}
				else if(sender == this.systemDatabaseRadioButton || sender == this.databaseNameTextBox || sender == this.tenantDatabaseRadioButton) {
					// Both radio buttons raise CheckedChanged on a switch, and each event stores
					// the same result: the literal "SYSTEMDB", or the trimmed tenant name.
					if(systemDatabaseRadioButton.Checked) {
						this.Site[HANAsqlConnectionProperties.DatabaseNameKey] = "SYSTEMDB";
					}
					else {
						this.Site[HANAsqlConnectionProperties.DatabaseNameKey] = databaseNameTextBox.Text.Trim();
					}
				}
				else if (sender == this.hostRadioButton || sender == this.odbcDSRadioButton) {
					if(hostRadioButton.Checked) {
						//if radio button changes to this state reset its complementary key
						this.Site.Reset(HANAsqlConnectionProperties.DataSourceNameKey);
						string host = serverNameTextBox.Text == "hostname:port" ? "" : serverNameTextBox.Text.Trim();

						this.Site[HANAsqlConnectionProperties.ServerNameKey] =
							this.GetDatabaseServer(host,
							instanceNumberTextBox.Text.Trim(),
							systemDatabaseRadioButton.Checked);
					}
					else {
						//if radio button changes to this state reset its complementary key
						this.Site.Reset(HANAsqlConnectionProperties.ServerNameKey);
						// In ODBC mode the server name comes from the selected data source, not
						// from the host box.
						this.UpdateNameServerInfo();
					}
				}
				this.updateUI() ;
			}
		}

		/// <summary>
		/// Returns the host unchanged when it already contains a colon or when no usable instance
		/// number was given; for example, "myhost:30015" is kept as it is.
		/// </summary>
		private string GetDatabaseServer(string host, string instance, bool isSystemDB) {
			int instanceNumber = this.GetInstanceNumber(instance);
			if(host.IndexOf(":") != -1 || instanceNumber < 0) {
				return host;
            }
			int portNumber = this.GetPortFromInstanceNumber(instanceNumber, DEFAULT_SYSTEMDB_PORT);
			return host + ":" + portNumber.ToString();
        }

		/// <summary>
		/// Returns -1 for an empty or non-numeric entry. A parsed negative number such as "-5" is
		/// also below zero, so GetDatabaseServer ignores it too.
		/// </summary>
		private int GetInstanceNumber(string instance) {
			int instanceNumber = 0;
			if(string.IsNullOrEmpty(instance))
            {
				return -1;
            }

			try {
				instanceNumber = Int32.Parse(instance);
			}
			catch (System.FormatException e) {
				System.Console.WriteLine(e.Message);
				return -1;
			}
			return instanceNumber;
        }

		private int GetPortFromInstanceNumber(int instanceNo, int basePort) {
			// Each instance number moves the port by 100: instance 12 gives 30013 + 1200 = 31213.
			return (basePort + instanceNo * 100);
		}

		private int GetInstanceNumberFromPort(int port) {
			// Integer division drops the last two digits: port 31213 gives 1213 / 100 = 12.
			return (port - BASE_PORT)/100 ;
		}

		private void EnterServerNameBox(object sender, System.EventArgs e) {
			// Clears the placeholder when the box gets focus, so the user types into an empty
			// field.
			if(serverNameTextBox.Text == "hostname:port") {
				serverNameTextBox.Text = "";
				serverNameTextBox.ForeColor = Color.Black;
			}
		}

		private void LeaveServerNameBox(object sender, System.EventArgs e) {
			// Restores the grey placeholder when the box is left empty.
			if(serverNameTextBox.Text == "") {
				serverNameTextBox.Text = "hostname:port";
				serverNameTextBox.ForeColor = Color.Silver;
			}
		}
        #endregion

        /// <summary>
        /// Enables the host and database controls or the data source list, depending on the mode;
        /// it is called after every change.
        /// </summary>
        void updateUI() {
			// hostname group
			if(hostRadioButton.Checked) {

				serverNameTextBox.Enabled = true;
				databaseGroupBox.Enabled = true;
				dataSourceComboBox.Enabled = false;
				//set instance number editable if not set in "hostname:port" format
				if(serverNameTextBox.Text == "hostname:port" || serverNameTextBox.Text.IndexOf(":") == -1) {
					instanceNumberTextBox.Enabled = true;
                }
				else {
					instanceNumberTextBox.Enabled = false;
				}
            }
			else {
				serverNameTextBox.Enabled = false;
				instanceNumberTextBox.Enabled = false;
				databaseGroupBox.Enabled = false;
				dataSourceComboBox.Enabled = true;
            }

			// database name
			if(tenantDatabaseRadioButton.Checked) {
				databaseNameTextBox.Enabled = true;
            }
			else {
				databaseNameTextBox.Enabled = false;
			}
		}

		private void dataSourceComboBox_SelectedIndexChanged(object sender, System.EventArgs e) {
			// The server key is cleared before the lookup, so a failed lookup cannot leave the
			// previous source's server in Site.
			this.Site.Reset(HANAsqlConnectionProperties.ServerNameKey);
			UpdateNameServerInfo();
        }

		private void UpdateNameServerInfo() {
			//ODBC: read hostname_number from the ODBC data source
			string dataSourceName = dataSourceComboBox.Text.Trim();
			if (dataSourceName != null && dataSourceName != "") {
				// If the lookup returns null, a warning is shown and null is still stored as the
				// server name.
				string serverName = Configuration.ReadServerName(dataSourceName);
				if(serverName == null)
					MessageBox.Show("Incorrect value read from ODBC source, please verify your ODBC settings.");
				this.Site[HANAsqlConnectionProperties.ServerNameKey] = serverName;
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.serverNameTextBox = new System.Windows.Forms.TextBox();
			this.userNameTextBox = new System.Windows.Forms.TextBox();
			this.passwordLabel = new System.Windows.Forms.Label();
			this.userNameLabel = new System.Windows.Forms.Label();
			this.passwordTextBox = new System.Windows.Forms.TextBox();
			this.databaseNameLabel = new System.Windows.Forms.Label();
			this.databaseNameTextBox = new System.Windows.Forms.TextBox();
			this.instanceNumberLabel = new System.Windows.Forms.Label();
			this.instanceNumberTextBox = new System.Windows.Forms.TextBox();
			this.loginGroupBox = new System.Windows.Forms.GroupBox();
			this.databaseGroupBox = new System.Windows.Forms.GroupBox();
			this.tenantDatabaseRadioButton = new System.Windows.Forms.RadioButton();
			this.systemDatabaseRadioButton = new System.Windows.Forms.RadioButton();
			this.dataSourceGroupBox = new System.Windows.Forms.GroupBox();
			this.dataSourceComboBox = new System.Windows.Forms.ComboBox();
			this.odbcDSRadioButton = new System.Windows.Forms.RadioButton();
			this.hostRadioButton = new System.Windows.Forms.RadioButton();
			this.loginGroupBox.SuspendLayout();
			this.databaseGroupBox.SuspendLayout();
			this.dataSourceGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// serverNameTextBox
			// 
			this.serverNameTextBox.ForeColor = System.Drawing.Color.Silver;
			this.serverNameTextBox.Location = new System.Drawing.Point(12, 50);
			this.serverNameTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.serverNameTextBox.Name = "serverNameTextBox";
			this.serverNameTextBox.Size = new System.Drawing.Size(448, 22);
			this.serverNameTextBox.TabIndex = 0;
			this.serverNameTextBox.Text = "hostname:port";
			this.serverNameTextBox.TextChanged += new System.EventHandler(this.SetProperty);
			this.serverNameTextBox.Enter += new System.EventHandler(this.EnterServerNameBox);
			this.serverNameTextBox.Leave += new System.EventHandler(this.LeaveServerNameBox);
			// 
			// userNameTextBox
			// 
			this.userNameTextBox.Location = new System.Drawing.Point(100, 33);
			this.userNameTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.userNameTextBox.Name = "userNameTextBox";
			this.userNameTextBox.Size = new System.Drawing.Size(449, 22);
			this.userNameTextBox.TabIndex = 5;
			this.userNameTextBox.TextChanged += new System.EventHandler(this.SetProperty);
			// 
			// passwordLabel
			// 
			this.passwordLabel.AutoSize = true;
			this.passwordLabel.Location = new System.Drawing.Point(8, 74);
			this.passwordLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.passwordLabel.Name = "passwordLabel";
			this.passwordLabel.Size = new System.Drawing.Size(73, 17);
			this.passwordLabel.TabIndex = 4;
			this.passwordLabel.Text = "Password:";
			// 
			// userNameLabel
			// 
			this.userNameLabel.AutoSize = true;
			this.userNameLabel.Location = new System.Drawing.Point(8, 37);
			this.userNameLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.userNameLabel.Name = "userNameLabel";
			this.userNameLabel.Size = new System.Drawing.Size(59, 17);
			this.userNameLabel.TabIndex = 3;
			this.userNameLabel.Text = "User ID:";
			// 
			// passwordTextBox
			// 
			this.passwordTextBox.Location = new System.Drawing.Point(100, 70);
			this.passwordTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.passwordTextBox.Name = "passwordTextBox";
			this.passwordTextBox.PasswordChar = '*';
			this.passwordTextBox.Size = new System.Drawing.Size(449, 22);
			this.passwordTextBox.TabIndex = 6;
			this.passwordTextBox.TextChanged += new System.EventHandler(this.SetProperty);
			// 
			// databaseNameLabel
			// 
			this.databaseNameLabel.AutoSize = true;
			this.databaseNameLabel.Location = new System.Drawing.Point(8, 91);
			this.databaseNameLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.databaseNameLabel.Name = "databaseNameLabel";
			this.databaseNameLabel.Size = new System.Drawing.Size(73, 17);
			this.databaseNameLabel.TabIndex = 4;
			this.databaseNameLabel.Text = "Database:";
			// 
			// databaseNameTextBox
			// 
			this.databaseNameTextBox.Enabled = false;
			this.databaseNameTextBox.Location = new System.Drawing.Point(100, 87);
			this.databaseNameTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.databaseNameTextBox.Name = "databaseNameTextBox";
			this.databaseNameTextBox.Size = new System.Drawing.Size(449, 22);
			this.databaseNameTextBox.TabIndex = 4;
			this.databaseNameTextBox.TextChanged += new System.EventHandler(this.SetProperty);
			// 
			// instanceNumberLabel
			// 
			this.instanceNumberLabel.AutoSize = true;
			this.instanceNumberLabel.Location = new System.Drawing.Point(473, 26);
			this.instanceNumberLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.instanceNumberLabel.Name = "instanceNumberLabel";
			this.instanceNumberLabel.Size = new System.Drawing.Size(73, 17);
			this.instanceNumberLabel.TabIndex = 6;
			this.instanceNumberLabel.Text = "Instance #";
			// 
			// instanceNumberTextBox
			// 
			this.instanceNumberTextBox.Location = new System.Drawing.Point(469, 50);
			this.instanceNumberTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.instanceNumberTextBox.MaxLength = 2;
			this.instanceNumberTextBox.Name = "instanceNumberTextBox";
			this.instanceNumberTextBox.Size = new System.Drawing.Size(80, 22);
			this.instanceNumberTextBox.TabIndex = 1;
			this.instanceNumberTextBox.TextChanged += new System.EventHandler(this.SetProperty);
			// 
			// loginGroupBox
			// 
			this.loginGroupBox.Controls.Add(this.passwordLabel);
			this.loginGroupBox.Controls.Add(this.userNameLabel);
			this.loginGroupBox.Controls.Add(this.passwordTextBox);
			this.loginGroupBox.Controls.Add(this.userNameTextBox);
			this.loginGroupBox.Location = new System.Drawing.Point(0, 300);
			this.loginGroupBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.loginGroupBox.Name = "loginGroupBox";
			this.loginGroupBox.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.loginGroupBox.Size = new System.Drawing.Size(559, 111);
			this.loginGroupBox.TabIndex = 2;
			this.loginGroupBox.TabStop = false;
			this.loginGroupBox.Text = "Login information:";
			// 
			// databaseGroupBox
			// 
			this.databaseGroupBox.Controls.Add(this.tenantDatabaseRadioButton);
			this.databaseGroupBox.Controls.Add(this.systemDatabaseRadioButton);
			this.databaseGroupBox.Controls.Add(this.databaseNameLabel);
			this.databaseGroupBox.Controls.Add(this.databaseNameTextBox);
			this.databaseGroupBox.Location = new System.Drawing.Point(0, 171);
			this.databaseGroupBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.databaseGroupBox.Name = "databaseGroupBox";
			this.databaseGroupBox.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.databaseGroupBox.Size = new System.Drawing.Size(559, 123);
			this.databaseGroupBox.TabIndex = 2;
			this.databaseGroupBox.TabStop = false;
			this.databaseGroupBox.Text = "Connect database";
			// 
			// tenantDatabaseRadioButton
			// 
			this.tenantDatabaseRadioButton.AutoSize = true;
			this.tenantDatabaseRadioButton.Location = new System.Drawing.Point(12, 53);
			this.tenantDatabaseRadioButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.tenantDatabaseRadioButton.Name = "tenantDatabaseRadioButton";
			this.tenantDatabaseRadioButton.Size = new System.Drawing.Size(139, 21);
			this.tenantDatabaseRadioButton.TabIndex = 3;
			this.tenantDatabaseRadioButton.Text = "Tenant Database";
			this.tenantDatabaseRadioButton.UseVisualStyleBackColor = true;
			this.tenantDatabaseRadioButton.CheckedChanged += new System.EventHandler(this.SetProperty);
			// 
			// systemDatabaseRadioButton
			// 
			this.systemDatabaseRadioButton.AutoSize = true;
			this.systemDatabaseRadioButton.Checked = true;
			this.systemDatabaseRadioButton.Location = new System.Drawing.Point(12, 27);
			this.systemDatabaseRadioButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.systemDatabaseRadioButton.Name = "systemDatabaseRadioButton";
			this.systemDatabaseRadioButton.Size = new System.Drawing.Size(140, 21);
			this.systemDatabaseRadioButton.TabIndex = 2;
			this.systemDatabaseRadioButton.TabStop = true;
			this.systemDatabaseRadioButton.Text = "System Database";
			this.systemDatabaseRadioButton.UseVisualStyleBackColor = true;
			this.systemDatabaseRadioButton.CheckedChanged += new System.EventHandler(this.SetProperty);
			// 
			// dataSourceGroupBox
			// 
			this.dataSourceGroupBox.Controls.Add(this.dataSourceComboBox);
			this.dataSourceGroupBox.Controls.Add(this.odbcDSRadioButton);
			this.dataSourceGroupBox.Controls.Add(this.hostRadioButton);
			this.dataSourceGroupBox.Controls.Add(this.serverNameTextBox);
			this.dataSourceGroupBox.Controls.Add(this.instanceNumberTextBox);
			this.dataSourceGroupBox.Controls.Add(this.instanceNumberLabel);
			this.dataSourceGroupBox.Location = new System.Drawing.Point(0, 4);
			this.dataSourceGroupBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.dataSourceGroupBox.Name = "dataSourceGroupBox";
			this.dataSourceGroupBox.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.dataSourceGroupBox.Size = new System.Drawing.Size(559, 161);
			this.dataSourceGroupBox.TabIndex = 7;
			this.dataSourceGroupBox.TabStop = false;
			this.dataSourceGroupBox.Text = "Data source";
			// 
			// dataSourceComboBox
			// 
			this.dataSourceComboBox.FormattingEnabled = true;
			this.dataSourceComboBox.Location = new System.Drawing.Point(12, 116);
			this.dataSourceComboBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.dataSourceComboBox.Name = "dataSourceComboBox";
			this.dataSourceComboBox.Size = new System.Drawing.Size(448, 24);
			this.dataSourceComboBox.TabIndex = 9;
			this.dataSourceComboBox.SelectedIndexChanged += new System.EventHandler(this.dataSourceComboBox_SelectedIndexChanged);
			this.dataSourceComboBox.SelectedValueChanged += new System.EventHandler(this.SetProperty);
			this.dataSourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			// 
			// odbcDSRadioButton
			// 
			this.odbcDSRadioButton.AutoSize = true;
			this.odbcDSRadioButton.Location = new System.Drawing.Point(12, 89);
			this.odbcDSRadioButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.odbcDSRadioButton.Name = "odbcDSRadioButton";
			this.odbcDSRadioButton.Size = new System.Drawing.Size(151, 21);
			this.odbcDSRadioButton.TabIndex = 8;
			this.odbcDSRadioButton.TabStop = true;
			this.odbcDSRadioButton.Text = "ODBC &data source:";
			this.odbcDSRadioButton.UseVisualStyleBackColor = true;
			this.odbcDSRadioButton.CheckedChanged += new System.EventHandler(this.SetProperty);
			// 
			// hostRadioButton
			// 
			this.hostRadioButton.AutoSize = true;
			this.hostRadioButton.Checked = true;
			this.hostRadioButton.Location = new System.Drawing.Point(12, 23);
			this.hostRadioButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.hostRadioButton.Name = "hostRadioButton";
			this.hostRadioButton.Size = new System.Drawing.Size(101, 21);
			this.hostRadioButton.TabIndex = 7;
			this.hostRadioButton.TabStop = true;
			this.hostRadioButton.Text = "Host name:";
			this.hostRadioButton.UseVisualStyleBackColor = true;
			this.hostRadioButton.CheckedChanged += new System.EventHandler(this.SetProperty);
			// 
			// HANAsqlConnectionUIControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dataSourceGroupBox);
			this.Controls.Add(this.databaseGroupBox);
			this.Controls.Add(this.loginGroupBox);
			this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.Name = "HANAsqlConnectionUIControl";
			this.Size = new System.Drawing.Size(559, 425);
			this.loginGroupBox.ResumeLayout(false);
			this.loginGroupBox.PerformLayout();
			this.databaseGroupBox.ResumeLayout(false);
			this.databaseGroupBox.PerformLayout();
			this.dataSourceGroupBox.ResumeLayout(false);
			this.dataSourceGroupBox.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox serverNameTextBox;
		private System.Windows.Forms.TextBox userNameTextBox;
		private System.Windows.Forms.GroupBox loginGroupBox;
		private System.Windows.Forms.Label passwordLabel;
		private System.Windows.Forms.Label userNameLabel;
		private System.Windows.Forms.TextBox passwordTextBox;
		private System.Windows.Forms.Label databaseNameLabel;
		private System.Windows.Forms.TextBox databaseNameTextBox;
		private System.Windows.Forms.Label instanceNumberLabel;
		private System.Windows.Forms.TextBox instanceNumberTextBox;
		private System.Windows.Forms.GroupBox databaseGroupBox;
		private System.Windows.Forms.RadioButton systemDatabaseRadioButton;
		private System.Windows.Forms.RadioButton tenantDatabaseRadioButton;
		private System.Windows.Forms.GroupBox dataSourceGroupBox;
		private System.Windows.Forms.RadioButton odbcDSRadioButton;
		private System.Windows.Forms.RadioButton hostRadioButton;
		private System.Windows.Forms.ComboBox dataSourceComboBox;
	}
}
