namespace SQS_EC2_Demo
{
    partial class SQS_Client
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Form designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.ConfigBox = new System.Windows.Forms.GroupBox();
            this.ami_id = new System.Windows.Forms.TextBox();
            this.dead_letter_queue = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.results_queue = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.request_queue = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.secret_key = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.access_key = new System.Windows.Forms.TextBox();
            this.connection_button = new System.Windows.Forms.Button();
            this.Results = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.messageText = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.SubmitMessage = new System.Windows.Forms.Button();
            this.Status = new System.Windows.Forms.TextBox();
            this.sqsResults = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.batch_count = new System.Windows.Forms.NumericUpDown();
            this.submit_batch = new System.Windows.Forms.Button();
            this.clear_results = new System.Windows.Forms.Button();
            this.ec2_group = new System.Windows.Forms.GroupBox();
            this.ami_reservation = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.instance_status = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.ami_instance = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.results_poll = new System.Windows.Forms.Timer(this.components);
            this.error_poll = new System.Windows.Forms.Timer(this.components);
            this.batch_submit_poll = new System.Windows.Forms.Timer(this.components);
            this.ec2_poll = new System.Windows.Forms.Timer(this.components);
            this.ConfigBox.SuspendLayout();
            this.sqsResults.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.batch_count)).BeginInit();
            this.ec2_group.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Access Key ID:";
            // 
            // ConfigBox
            // 
            this.ConfigBox.Controls.Add(this.ami_id);
            this.ConfigBox.Controls.Add(this.dead_letter_queue);
            this.ConfigBox.Controls.Add(this.label9);
            this.ConfigBox.Controls.Add(this.label7);
            this.ConfigBox.Controls.Add(this.results_queue);
            this.ConfigBox.Controls.Add(this.label6);
            this.ConfigBox.Controls.Add(this.request_queue);
            this.ConfigBox.Controls.Add(this.label5);
            this.ConfigBox.Controls.Add(this.secret_key);
            this.ConfigBox.Controls.Add(this.label2);
            this.ConfigBox.Controls.Add(this.access_key);
            this.ConfigBox.Controls.Add(this.label1);
            this.ConfigBox.Location = new System.Drawing.Point(12, 12);
            this.ConfigBox.Name = "ConfigBox";
            this.ConfigBox.Size = new System.Drawing.Size(403, 193);
            this.ConfigBox.TabIndex = 1;
            this.ConfigBox.TabStop = false;
            this.ConfigBox.Text = "Client Configuration";
            // 
            // ami_id
            // 
            this.ami_id.Location = new System.Drawing.Point(112, 165);
            this.ami_id.Name = "ami_id";
            this.ami_id.Size = new System.Drawing.Size(107, 20);
            this.ami_id.TabIndex = 12;
            this.ami_id.Text = "ami-e346a38a";
            // 
            // dead_letter_queue
            // 
            this.dead_letter_queue.Location = new System.Drawing.Point(112, 139);
            this.dead_letter_queue.Name = "dead_letter_queue";
            this.dead_letter_queue.Size = new System.Drawing.Size(285, 20);
            this.dead_letter_queue.TabIndex = 10;
            this.dead_letter_queue.Text = "Sample-SQS-EC2-Queue-Dead-letter";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 168);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(93, 13);
            this.label9.TabIndex = 11;
            this.label9.Text = "SQS/EC2 AMI ID:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 142);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 13);
            this.label7.TabIndex = 9;
            this.label7.Text = "Error queue:";
            // 
            // results_queue
            // 
            this.results_queue.Location = new System.Drawing.Point(112, 110);
            this.results_queue.Name = "results_queue";
            this.results_queue.Size = new System.Drawing.Size(285, 20);
            this.results_queue.TabIndex = 8;
            this.results_queue.Text = "Sample-SQS-EC2-Queue-Results";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 113);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(84, 13);
            this.label6.TabIndex = 7;
            this.label6.Text = "Success queue:";
            // 
            // request_queue
            // 
            this.request_queue.Location = new System.Drawing.Point(112, 84);
            this.request_queue.Name = "request_queue";
            this.request_queue.Size = new System.Drawing.Size(285, 20);
            this.request_queue.TabIndex = 6;
            this.request_queue.Text = "Sample-SQS-EC2-Queue-Todo";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 87);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Request queue:";
            // 
            // secret_key
            // 
            this.secret_key.Location = new System.Drawing.Point(112, 49);
            this.secret_key.Name = "secret_key";
            this.secret_key.Size = new System.Drawing.Size(285, 20);
            this.secret_key.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Secret Access Key:";
            // 
            // access_key
            // 
            this.access_key.Location = new System.Drawing.Point(112, 23);
            this.access_key.Name = "access_key";
            this.access_key.Size = new System.Drawing.Size(285, 20);
            this.access_key.TabIndex = 1;
            // 
            // connection_button
            // 
            this.connection_button.Location = new System.Drawing.Point(12, 321);
            this.connection_button.Name = "connection_button";
            this.connection_button.Size = new System.Drawing.Size(75, 23);
            this.connection_button.TabIndex = 4;
            this.connection_button.Text = "Start";
            this.connection_button.UseVisualStyleBackColor = true;
            this.connection_button.Click += new System.EventHandler(this.connection_button_Click);
            // 
            // Results
            // 
            this.Results.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.Results.Location = new System.Drawing.Point(10, 184);
            this.Results.Name = "Results";
            this.Results.Size = new System.Drawing.Size(330, 133);
            this.Results.TabIndex = 2;
            this.Results.UseCompatibleStateImageBehavior = false;
            this.Results.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Results";
            this.columnHeader1.Width = 80;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "String";
            this.columnHeader2.Width = 224;
            // 
            // messageText
            // 
            this.messageText.Location = new System.Drawing.Point(10, 42);
            this.messageText.Name = "messageText";
            this.messageText.Size = new System.Drawing.Size(330, 20);
            this.messageText.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(177, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Message Text (spaces not allowed):";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 166);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Results Queue";
            // 
            // SubmitMessage
            // 
            this.SubmitMessage.Location = new System.Drawing.Point(10, 68);
            this.SubmitMessage.Name = "SubmitMessage";
            this.SubmitMessage.Size = new System.Drawing.Size(104, 23);
            this.SubmitMessage.TabIndex = 6;
            this.SubmitMessage.Text = "Submit Request";
            this.SubmitMessage.UseVisualStyleBackColor = true;
            this.SubmitMessage.Click += new System.EventHandler(this.SubmitMessage_Click);
            // 
            // Status
            // 
            this.Status.Location = new System.Drawing.Point(12, 350);
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            this.Status.Size = new System.Drawing.Size(403, 20);
            this.Status.TabIndex = 7;
            // 
            // sqsResults
            // 
            this.sqsResults.Controls.Add(this.groupBox1);
            this.sqsResults.Controls.Add(this.clear_results);
            this.sqsResults.Controls.Add(this.SubmitMessage);
            this.sqsResults.Controls.Add(this.messageText);
            this.sqsResults.Controls.Add(this.label4);
            this.sqsResults.Controls.Add(this.Results);
            this.sqsResults.Controls.Add(this.label3);
            this.sqsResults.Location = new System.Drawing.Point(421, 12);
            this.sqsResults.Name = "sqsResults";
            this.sqsResults.Size = new System.Drawing.Size(349, 352);
            this.sqsResults.TabIndex = 8;
            this.sqsResults.TabStop = false;
            this.sqsResults.Text = "SQS Results";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.batch_count);
            this.groupBox1.Controls.Add(this.submit_batch);
            this.groupBox1.Location = new System.Drawing.Point(12, 108);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(328, 47);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Batch Messages";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 20);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 13);
            this.label8.TabIndex = 9;
            this.label8.Text = "Message Count:";
            // 
            // batch_count
            // 
            this.batch_count.Location = new System.Drawing.Point(101, 18);
            this.batch_count.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.batch_count.Name = "batch_count";
            this.batch_count.Size = new System.Drawing.Size(59, 20);
            this.batch_count.TabIndex = 8;
            this.batch_count.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.batch_count.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // submit_batch
            // 
            this.submit_batch.Location = new System.Drawing.Point(185, 15);
            this.submit_batch.Name = "submit_batch";
            this.submit_batch.Size = new System.Drawing.Size(104, 23);
            this.submit_batch.TabIndex = 7;
            this.submit_batch.Text = "Submit Batch";
            this.submit_batch.UseVisualStyleBackColor = true;
            this.submit_batch.Click += new System.EventHandler(this.submit_batch_Click);
            // 
            // clear_results
            // 
            this.clear_results.Location = new System.Drawing.Point(12, 323);
            this.clear_results.Name = "clear_results";
            this.clear_results.Size = new System.Drawing.Size(104, 23);
            this.clear_results.TabIndex = 10;
            this.clear_results.Text = "Clear Results";
            this.clear_results.UseVisualStyleBackColor = true;
            this.clear_results.Click += new System.EventHandler(this.clear_results_Click);
            // 
            // ec2_group
            // 
            this.ec2_group.Controls.Add(this.ami_reservation);
            this.ec2_group.Controls.Add(this.label12);
            this.ec2_group.Controls.Add(this.instance_status);
            this.ec2_group.Controls.Add(this.label11);
            this.ec2_group.Controls.Add(this.ami_instance);
            this.ec2_group.Controls.Add(this.label10);
            this.ec2_group.Location = new System.Drawing.Point(12, 211);
            this.ec2_group.Name = "ec2_group";
            this.ec2_group.Size = new System.Drawing.Size(403, 104);
            this.ec2_group.TabIndex = 9;
            this.ec2_group.TabStop = false;
            this.ec2_group.Text = "EC2 Status";
            // 
            // ami_reservation
            // 
            this.ami_reservation.Location = new System.Drawing.Point(124, 17);
            this.ami_reservation.Name = "ami_reservation";
            this.ami_reservation.ReadOnly = true;
            this.ami_reservation.Size = new System.Drawing.Size(194, 20);
            this.ami_reservation.TabIndex = 18;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 20);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(112, 13);
            this.label12.TabIndex = 17;
            this.label12.Text = "EC2 AMI Reservation:";
            // 
            // instance_status
            // 
            this.instance_status.Location = new System.Drawing.Point(124, 69);
            this.instance_status.Name = "instance_status";
            this.instance_status.ReadOnly = true;
            this.instance_status.Size = new System.Drawing.Size(194, 20);
            this.instance_status.TabIndex = 16;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 72);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(84, 13);
            this.label11.TabIndex = 15;
            this.label11.Text = "Instance Status:";
            // 
            // ami_instance
            // 
            this.ami_instance.Location = new System.Drawing.Point(124, 43);
            this.ami_instance.Name = "ami_instance";
            this.ami_instance.ReadOnly = true;
            this.ami_instance.Size = new System.Drawing.Size(194, 20);
            this.ami_instance.TabIndex = 14;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 46);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(96, 13);
            this.label10.TabIndex = 13;
            this.label10.Text = "EC2 AMI Instance:";
            // 
            // results_poll
            // 
            this.results_poll.Tick += new System.EventHandler(this.results_poll_Tick);
            // 
            // error_poll
            // 
            this.error_poll.Tick += new System.EventHandler(this.error_poll_Tick);
            // 
            // batch_submit_poll
            // 
            this.batch_submit_poll.Interval = 250;
            this.batch_submit_poll.Tick += new System.EventHandler(this.batch_submit_poll_Tick);
            // 
            // ec2_poll
            // 
            this.ec2_poll.Interval = 1000;
            this.ec2_poll.Tick += new System.EventHandler(this.ec2_poll_Tick);
            // 
            // SQS_Client
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 372);
            this.Controls.Add(this.ec2_group);
            this.Controls.Add(this.sqsResults);
            this.Controls.Add(this.Status);
            this.Controls.Add(this.ConfigBox);
            this.Controls.Add(this.connection_button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "SQS_Client";
            this.Text = "SQS - EC2 Demonstration";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SQS_Client_FormClosed);
            this.ConfigBox.ResumeLayout(false);
            this.ConfigBox.PerformLayout();
            this.sqsResults.ResumeLayout(false);
            this.sqsResults.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.batch_count)).EndInit();
            this.ec2_group.ResumeLayout(false);
            this.ec2_group.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox ConfigBox;
        private System.Windows.Forms.TextBox secret_key;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox access_key;
        private System.Windows.Forms.Button connection_button;
        private System.Windows.Forms.ListView Results;
        private System.Windows.Forms.TextBox messageText;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button SubmitMessage;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.TextBox results_queue;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox request_queue;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox Status;
        private System.Windows.Forms.GroupBox sqsResults;
        private System.Windows.Forms.GroupBox ec2_group;
        private System.Windows.Forms.TextBox dead_letter_queue;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Timer results_poll;
        private System.Windows.Forms.Timer error_poll;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown batch_count;
        private System.Windows.Forms.Button submit_batch;
        private System.Windows.Forms.Timer batch_submit_poll;
        private System.Windows.Forms.Button clear_results;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox ami_id;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox instance_status;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox ami_instance;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox ami_reservation;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Timer ec2_poll;
    }
}
