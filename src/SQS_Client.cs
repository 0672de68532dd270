/*
 * Runs a desktop demo that sends text jobs to an SQS request queue, shows what comes back on a
 * results queue and an error queue, and launches one EC2 instance that is handed the keys and
 * queue names as user data. Start creates the three queues, launches the instance and switches on
 * the two receive timers; Stop terminates the instance recorded in ec2_reservation and switches
 * every timer off. Every message body goes out and comes back as base64-encoded UTF-8, through
 * base64Encode and base64Decode. The timers tick on the UI thread, so each tick pauses its timers
 * while a blocking call or message box is open. A batch is a counter, current_batch_count, stepped
 * down by one message per tick.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Amazon.SQS;
using Amazon.SQS.Model;
using AmazonWebServices;
using System.Xml;


namespace SQS_EC2_Demo
{
    public partial class SQS_Client : Form
    {
        /// <summary>
        /// Caption shared by the error boxes this form raises.
        /// </summary>
        string       sqsCaption        = "SQS - EC2 Demo Client";
        /// <summary>
        /// Created in start_connection before the queues are made; every SQS call in the form goes
        /// through it.
        /// </summary>
        AmazonSQSClient      sqs;
        /// <summary>
        /// Replaced with a fresh client built from the key boxes at the start of each EC2 method,
        /// rather than kept from the launch.
        /// </summary>
        EC2Operation    ec2;
        /// <summary>
        /// Reservation id read from the last RunInstances reply; empty means there is nothing to
        /// terminate. display_ec2_instance shows only the reservation with this id, and
        /// stop_ec2_instances clears it once its terminate call returns.
        /// </summary>
        string          ec2_reservation = "";
        /// <summary>
        /// Reset when RunInstances returns; the pending display counts seconds from here.
        /// </summary>
        DateTime        ec2_start = DateTime.Now;
        /// <summary>
        /// Messages still to send in the running batch, set from batch_count and counted down by
        /// batch_submit_poll_Tick.
        /// </summary>
        int             current_batch_count;

        public SQS_Client()
        {
            InitializeComponent();
            // The SQS and EC2 panels stay disabled until start_connection succeeds, so their
            // buttons cannot reach the sqs client while it is still null.
            sqsResults.Enabled = false;
            ec2_group.Enabled = false;
        }

        /////////////////////////////////////////////////////////////////////////////////////////
        /////////////////////////////////////////////////////////////////////////////////////////
        //  
        //  Demo client processing.
        //
        /////////////////////////////////////////////////////////////////////////////////////////
        /////////////////////////////////////////////////////////////////////////////////////////

        private void connection_button_Click(object sender, EventArgs e)
        {
            // Start and stop block on network calls, so the wait cursor shows until the old cursor
            // is put back at the end.
            Cursor curr_cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // results_poll is enabled only after a successful start and disabled in
            // stop_connection, so it doubles as the connected flag. The poll ticks pause it only
            // while they run, when no click is handled.
            if (results_poll.Enabled)   //  Input connection established?
                stop_connection();      //  Sign off
            else                        //  Input connection not established.
                start_connection();     //  Try to sign in

            Cursor.Current = curr_cursor;
        }

        //  Attempt to connect to SQS using the keys entered.
        private void start_connection()
        {

            // Only emptiness is checked here; wrong keys surface at the first CreateQueue call and
            // are reported through process_sqs_error.
            if (access_key.Text.Length == 0 || secret_key.Text.Length == 0) //  Keys are required.
            {
                MessageBox.Show("Please enter both Access Key Id & Secret Access Key");
                return;
            }

            //  Establish a connection to the SQS service.
            try
            {
    		// One request object serves all three queues; only its QueueName changes between the
    		// calls.
    		CreateQueue	createQueueRequest = new CreateQueue();
                
                sqs = new AmazonSQSClient(access_key.Text, secret_key.Text);

                createQueueRequest.QueueName = request_queue.Text;
                // The CreateQueue calls double as the credential check: any failure jumps to a
                // catch before a single control is switched over, so the form stays in its stopped
                // state.
                sqs.CreateQueue(createQueueRequest);

		createQueueRequest.QueueName = results_queue.Text;
		sqs.CreateQueue(createQueueRequest);

		createQueueRequest.QueueName = dead_letter_queue.Text;
		sqs.CreateQueue(createQueueRequest);

                Results.Items.Clear();
                connection_button.Text = "Stop";
                ConfigBox.Enabled = false;
                sqsResults.Enabled = true;
                ec2_group.Enabled = true;
                // A batch cut off by stop_connection leaves these three controls disabled, so they
                // are switched back on for the new session.
                SubmitMessage.Enabled = true;
                submit_batch.Enabled = true;
                batch_count.Enabled = true;
                // start_ec2_instance catches its own errors, so a failed launch still leaves SQS
                // connected, with ec2_poll off and the EC2 boxes empty.
                start_ec2_instance();   //  Launch an EC2 instance to with which to communicate.
                // Enabling results_poll last marks the form as connected only when everything
                // before it has run.
                results_poll.Enabled = true;
                error_poll.Enabled = true;
                Status.Text = "Connection to SQS successful";
            } 
            catch (Amazon.SQS.AmazonSQSException sqs_exception) 
            {
                process_sqs_error(sqs_exception);
            }
            catch (Exception ex) 
            {
                MessageBox.Show("Generic Error: " + ex.Message, sqsCaption, 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                Status.Text = "Connection failed: " + ex.Message;
            }
        }

        //  Stop polling for responses on the SQS output queue-Kill any EC2 instances that we launched.
        private void stop_connection() 
        {
            // Termination runs first; it looks the instance up by reservation id and returns at
            // once when none was recorded.
            stop_ec2_instances();       //  Terminate SQS-EC2 AMI instances that this application launched.
            ami_reservation.Text = "";
            ami_instance.Text = "";
            instance_status.Text = "";

            results_poll.Enabled = false;
            error_poll.Enabled = false;
            sqsResults.Enabled = false;
            ec2_group.Enabled = false;
            // Switching off batch_submit_poll abandons any batch in progress; the remaining count
            // is replaced at the next batch click.
            batch_submit_poll.Enabled = false;
            ec2_poll.Enabled = false;
            ConfigBox.Enabled = true;
            connection_button.Text = "Start";
            Status.Text = "Connection to SQS stopped";
        }

        //  Terminate polling and clean up EC2 instances that we launched.
        private void SQS_Client_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs even if Start was never pressed; with no reservation recorded the terminate
            // step returns at once and the rest only resets controls.
            stop_connection();      //  Terminate SQS-EC2 AMI instances that this application launched.
        }

        //  Launch an sqs request.
        private void SubmitMessage_Click(object sender, EventArgs e)
        {
            // The send blocks on the network, so the wait cursor shows until the old cursor is
            // restored after the catches.
            Cursor curr_cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try 
            {
    		SendMessage	sendMessageRequest = new SendMessage();

                sendMessageRequest.QueueName = request_queue.Text;
                // The body is the trimmed text encoded as UTF-8 then base64, so "abc" goes out as
                // "YWJj"; the status line below shows the untrimmed text.
                sendMessageRequest.MessageBody = base64Encode(messageText.Text.Trim());

                sqs.SendMessage(sendMessageRequest);
                Status.Text = "Message sent: " + messageText.Text;
            }
            catch (Amazon.SQS.AmazonSQSException sqs_exception) 
            {
                process_sqs_error(sqs_exception);
            }
            catch (Exception ex) 
            {
                MessageBox.Show("Generic Error: " + ex.Message, sqsCaption, 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                Status.Text = "Connection failed: " + ex.Message;
            }
            Cursor.Current = curr_cursor;
        }

        private void clear_results_Click(object sender, EventArgs e)
        {
            // Only the list view is emptied; the rows' messages were already deleted from their
            // queues and will not come back.
            Results.Items.Clear();
        }

        private void results_poll_Tick(object sender, EventArgs e)
        {
            //  Both polls pause for the tick, so a failure's box is not stacked by further ticks.
            results_poll.Enabled = false;
            error_poll.Enabled = false;

            //  Retrieve an message from the SQS success output queue.
            try 
            {
                ListViewItem addItem;

    		ReceiveMessage   receiveMessageRequest = new ReceiveMessage();
		ReceiveMessageResponse  receiveMessageResponse;

		receiveMessageRequest.QueueName = results_queue.Text;
                // The request carries only the queue name, and only the first message of the
                // result is read on each tick.
                receiveMessageResponse = sqs.ReceiveMessage(receiveMessageRequest);

                // An empty receive just ends the tick; the next tick asks again.
                if (receiveMessageResponse.ReceiveMessageResult.Message.Count > 0) 
                {
                    Amazon.SQS.Model.Message   message = receiveMessageResponse.ReceiveMessageResult.Message[0];
		    DeleteMessage    deleteMessageRequest = new DeleteMessage();

                    addItem = new ListViewItem("Success");
                    // A body that is not valid base64 throws FormatException in base64Decode and
                    // lands in the generic catch before the delete, so that message stays on the
                    // queue.
                    addItem.SubItems.Add(base64Decode(message.Body));
                    Results.Items.Add(addItem);

		    deleteMessageRequest.QueueName = results_queue.Text;
		    deleteMessageRequest.ReceiptHandle = message.ReceiptHandle;

                    // Deleted only after its row is shown, using the receipt handle from this
                    // receive; if the delete throws, the row is shown but the message remains on
                    // the queue.
                    sqs.DeleteMessage(deleteMessageRequest);    //  Get rid of this result now that it's been processed.
                }
            }
            catch (Amazon.SQS.AmazonSQSException sqs_exception) 
            {
                process_sqs_error(sqs_exception);
            }
            catch (Exception ex) 
            {
                MessageBox.Show("Generic Error: " + ex.Message, sqsCaption, 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                Status.Text = "SQS request failed: " + ex.Message;
            }
            // Both timers restart whatever the outcome, so a lasting fault is reported again on
            // later ticks.
            results_poll.Enabled = true;
            error_poll.Enabled = true;
        }

        /// <summary>
        /// Same flow as results_poll_Tick, but it drains the error queue and labels its rows "Input
        /// Error".
        /// </summary>
        private void error_poll_Tick(object sender, EventArgs e)
        {
            results_poll.Enabled = false;
            error_poll.Enabled = false;

            //  Retrieve an error from the SQS error output queue.
            try 
            {
                ListViewItem addItem;

    		ReceiveMessage   receiveMessageRequest = new ReceiveMessage();
		ReceiveMessageResponse  receiveMessageResponse;

		// Reads from the queue named in the error queue box, which start_connection created.
		receiveMessageRequest.QueueName = dead_letter_queue.Text;
                receiveMessageResponse = sqs.ReceiveMessage(receiveMessageRequest);

                if (receiveMessageResponse.ReceiveMessageResult.Message.Count > 0) 
                {
                    Amazon.SQS.Model.Message   message = receiveMessageResponse.ReceiveMessageResult.Message[0];
		    DeleteMessage    deleteMessageRequest = new DeleteMessage();

                    addItem = new ListViewItem("Input Error");
                    // SubItems[0] is the item's own text. The item's style covers its sub-items, so the
                    // whole row is red.
                    addItem.SubItems[0].ForeColor = Color.Red;
                    addItem.SubItems.Add(base64Decode(message.Body));
                    Results.Items.Add(addItem);

		    deleteMessageRequest.QueueName = dead_letter_queue.Text;
		    deleteMessageRequest.ReceiptHandle = message.ReceiptHandle;

                    // Deleted by its receipt handle only after the row is added, as in
                    // results_poll_Tick.
                    sqs.DeleteMessage(deleteMessageRequest);    //  Get rid of this result now that it's been processed.
                }
            }
            catch (Amazon.SQS.AmazonSQSException sqs_exception) 
            {
                process_sqs_error(sqs_exception);
            }
            catch (Exception ex) 
            {
                MessageBox.Show("Generic Error: " + ex.Message, sqsCaption, 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                Status.Text = "SQS request failed: " + ex.Message;
            }
            results_poll.Enabled = true;
            error_poll.Enabled = true;
        }

        private void submit_batch_Click(object sender, EventArgs e)
        {
            // The single-send and batch controls stay locked until the batch ends or fails, so a
            // second batch cannot start over the running counter.
            SubmitMessage.Enabled = false;
            submit_batch.Enabled = false;
            batch_count.Enabled = false;

            // NumericUpDown bounds the value: the designer sets Minimum to 1 and a default of 10,
            // and Maximum stays at the control's default of 100.
            current_batch_count = Convert.ToInt32(batch_count.Value);

            // With the 250 ms interval, a batch of 10 takes about 2.5 seconds plus the time of the
            // send calls.
            batch_submit_poll.Enabled = true;
        }

        private void batch_submit_poll_Tick(object sender, EventArgs e)
        {
            // Sends one body a tick, so a count of 10 sends 00010 down to 00001. The tick after
            // the last one ends the batch.
            if (current_batch_count <= 0)   // processed sufficient messages?
            {
                SubmitMessage.Enabled = true;
                submit_batch.Enabled = true;
                batch_count.Enabled = true;
                batch_submit_poll.Enabled = false;
                Status.Text = "Batch process complete";
                return;
            }

            try 
            {
    		SendMessage	sendMessageRequest = new SendMessage();
                string  data;

                sendMessageRequest.QueueName = request_queue.Text;

    		// Zero-pads the counter to five digits, so 42 becomes "00042".
    		data = String.Format("{0:d5}", current_batch_count);
                sendMessageRequest.MessageBody = base64Encode(data);

                sqs.SendMessage(sendMessageRequest);
                Status.Text = "Processing batch message: " + current_batch_count;
                // The counter drops only after a send returns, so the failing number is the one
                // shown in the status line.
                current_batch_count--;
            }
            catch (Amazon.SQS.AmazonSQSException sqs_exception) 
            {
                // Any failed send stops the timer, before its box, and unlocks the controls,
                // ending the whole batch.
                batch_submit_poll.Enabled = false;
                process_sqs_error(sqs_exception);
                SubmitMessage.Enabled = true;
                submit_batch.Enabled = true;
                batch_count.Enabled = true;
                Status.Text = "Batch process failed:" + sqs_exception.Message;
            }
            catch (Exception ex) 
            {
                batch_submit_poll.Enabled = false;
                MessageBox.Show("Generic Error: " + ex.Message, sqsCaption, 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                SubmitMessage.Enabled = true;
                submit_batch.Enabled = true;
                batch_count.Enabled = true;
                Status.Text = "Batch process failed: " + ex.Message;
            }
            
            
        }

        private void ec2_poll_Tick(object sender, EventArgs e)
        {
            ec2_poll.Enabled = false;   //  No further ticks while a failure's box is open.
            // Errors are caught and shown inside display_ec2_instance, so the timer is always
            // switched back on.
            display_ec2_instance();
            ec2_poll.Enabled = true;
        }

        /////////////////////////////////////////////////////////////////////////////////////////
        /////////////////////////////////////////////////////////////////////////////////////////
        //
        //  Manage EC2 resources.
        //
        /////////////////////////////////////////////////////////////////////////////////////////
        /////////////////////////////////////////////////////////////////////////////////////////

        //  Show status of EC2 instance.
        private void display_ec2_instance() 
        {
            try 
            {
                XmlNodeList     nl;
                XmlNamespaceManager nsmgr;
                XmlDocument response_document = new XmlDocument();
                EC2Response     response;

                // The client is rebuilt from the key boxes, which are locked while connected, so
                // every tick uses the same keys.
                ec2 = new EC2Operation(access_key.Text, secret_key.Text);
                response = ec2.DescribeInstances(null);
                response_document.LoadXml(response.Text);

                nsmgr = new XmlNamespaceManager(response_document.NameTable);
                // The reply's elements sit in this namespace, so every XPath below needs the
                // awsEC2 prefix; a reply in another namespace matches no node and leaves the boxes
                // unchanged.
                nsmgr.AddNamespace("awsEC2", "http://ec2.amazonaws.com/doc/2007-01-19/");

                // Yields one node per reservation in the account's reply, not just the one
                // launched here.
                nl = response_document.SelectNodes("//awsEC2:DescribeInstancesResponse/awsEC2:reservationSet/awsEC2:item", nsmgr);

                foreach (XmlNode node in nl) 
                {
		    string reservationId;
                    string  ownerId;
                    string  groupId;
                    string  instanceId;
                    string  imageId;
                    string  dns;
                    string  status;

                    // A missing element makes SelectSingleNode return null and InnerText throw,
                    // which the catch reports; only the first instance item of each reservation is
                    // read.
                    reservationId = node.SelectSingleNode("awsEC2:reservationId", nsmgr).InnerText;
                    ownerId = node.SelectSingleNode("awsEC2:ownerId", nsmgr).InnerText;
                    groupId = node.SelectSingleNode("awsEC2:groupSet/awsEC2:item/awsEC2:groupId", nsmgr).InnerText;
                    instanceId = node.SelectSingleNode("awsEC2:instancesSet/awsEC2:item/awsEC2:instanceId", nsmgr).InnerText;
                    imageId = node.SelectSingleNode("awsEC2:instancesSet/awsEC2:item/awsEC2:imageId", nsmgr).InnerText;
                    dns = node.SelectSingleNode("awsEC2:instancesSet/awsEC2:item/awsEC2:dnsName", nsmgr).InnerText;
                    status = node.SelectSingleNode("awsEC2:instancesSet/awsEC2:item/awsEC2:instanceState/awsEC2:name", nsmgr).InnerText;

                    // Only the reservation launched by start_ec2_instance updates the boxes; every
                    // other row is skipped.
                    if (reservationId == ec2_reservation) 
                    {
                        ami_instance.Text = instanceId;

                        if (status == "pending") 
                        {
                            TimeSpan duration;
                            duration = DateTime.Now.Subtract(ec2_start);
                            // The "n" format gives two decimals with group separators, so 12.5
                            // seconds after launch shows "Instance starting: 12.50 secs".
                            instance_status.Text = String.Format("Instance starting: {0:n} secs", duration.TotalSeconds);
                        }
                        else
                            instance_status.Text = status;
                    }
                }
            }
            catch (Exception ex) 
            {
                // When called from ec2_poll_Tick the timer is already off, so this box is not
                // repeated by further ticks while it is open.
                MessageBox.Show("EC2 DescribeInstances failed: " + ex.Message, sqsCaption, 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                Status.Text = "EC2 request failed: " + ex.Message;
            }


        }

        //  Launch an EC2 instance to communicate with.
        private void start_ec2_instance() 
        {

            ec2 = new EC2Operation(access_key.Text, secret_key.Text);


            //  Parameters for our program.  This has quite a few parameters, many of them
            //  for customizations, such as specific queues to work with or alternatively
            //  AWS key information (necessary for using customized SQS queues).
            try 
            {
                XmlDocument xml = new XmlDocument();
                EC2Response response;
                string userData;

                // The user data is one string of comma-separated key=value pairs carrying both
                // keys, the three queue names and fixed settings; the whole string is
                // base64-encoded before being sent.
                userData = "access_key_id=" + access_key.Text + ",";
                userData = userData + "secret_access_key=" + secret_key.Text + ",";
                userData = userData + "job_backlog_queue_name=" + request_queue.Text + ",";
                userData = userData + "results_queue_name=" + results_queue.Text + ",";
                userData = userData + "dead_letter_queue_name=" + dead_letter_queue.Text + ",";

                userData = userData + "poll_rate_per_min=600,";
                userData = userData + "expected_job_execution_time_in_secs=1,";
                userData = userData + "job_failure_retries=0,";

                userData = userData + "job_executor=com.amazonaws.jobprocessor.executors.ReverseSpacelessString";

                userData = base64Encode(userData);

                response = ec2.RunInstances(ami_id.Text, 1, 1, null, userData, null);

                // Set after the call returns, so the pending display counts from the reply rather
                // than from the request.
                ec2_start = DateTime.Now;
                xml.LoadXml(response.Text);

		// The reply is walked by element name without namespaces: the first top-level
		// RunInstancesResponse, then its direct reservationId child; if neither is found
		// ec2_reservation keeps its prior value.
		foreach (XmlNode  subnode in xml.ChildNodes) 
		{
		    if (subnode.Name == "RunInstancesResponse") 
		    {
			foreach (XmlNode  subsubnode in subnode.ChildNodes) 
			{
			    if (subsubnode.Name == "reservationId") 
			    {
				ec2_reservation = subsubnode.InnerText;
                                ami_reservation.Text = ec2_reservation;
				break;
			    }
			}
			break;
		    }
		}
                // Fills the boxes at once rather than waiting for the first one-second tick.
                display_ec2_instance();

                // Reached only if the launch and parse succeeded, so a failed launch never starts
                // EC2 polling.
                ec2_poll.Enabled = true;
            }
            catch (Exception ex) 
            {
                MessageBox.Show("Starting EC2 Instance failed: " + ex.Message, sqsCaption, 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                Status.Text = "EC2 request failed: " + ex.Message;
            }
        }

        private void stop_ec2_instances() 
        {
            // Nothing was launched, or it was already terminated, so no EC2 call is made.
            if (ec2_reservation == "")  //  no instance running?
                return;


            try 
            {
                XmlNodeList     nl;
                XmlNamespaceManager nsmgr;
                XmlDocument response_document = new XmlDocument();
                EC2Response     response;

                ec2 = new EC2Operation(access_key.Text, secret_key.Text);
                // Same describe-and-parse path as display_ec2_instance, used here to find the
                // instance id behind the stored reservation.
                response = ec2.DescribeInstances(null);
                response_document.LoadXml(response.Text);

                nsmgr = new XmlNamespaceManager(response_document.NameTable);
                nsmgr.AddNamespace("awsEC2", "http://ec2.amazonaws.com/doc/2007-01-19/");

                nl = response_document.SelectNodes("//awsEC2:DescribeInstancesResponse/awsEC2:reservationSet/awsEC2:item", nsmgr);

                foreach (XmlNode node in nl) 
                {
		    string reservationId;
                    string  instanceId;
                    string  imageId;

                    reservationId = node.SelectSingleNode("awsEC2:reservationId", nsmgr).InnerText;
                    instanceId = node.SelectSingleNode("awsEC2:instancesSet/awsEC2:item/awsEC2:instanceId", nsmgr).InnerText;
                    imageId = node.SelectSingleNode("awsEC2:instancesSet/awsEC2:item/awsEC2:imageId", nsmgr).InnerText;
                    // The first matching reservation is terminated and the loop ends; if the
                    // reservation is not in the reply, ec2_reservation stays set and a later stop
                    // tries again.
                    if (reservationId == ec2_reservation) 
                    { 
                        response = ec2.TerminateInstances(instanceId);
                        // Cleared only after TerminateInstances returns without throwing, so a
                        // failed terminate leaves the id for the next attempt.
                        ec2_reservation = "";
                        break;
                    }
                }
            }
            catch (Exception ex) 
            {
                MessageBox.Show("Stopping EC2 Instance failed: " + ex.Message, sqsCaption, 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                Status.Text = "EC2 request failed: " + ex.Message;
            }
        }

        /////////////////////////////////////////////////////////////////////////////////////////
        /////////////////////////////////////////////////////////////////////////////////////////
        //  
        //  Miscellaneous
        //
        /////////////////////////////////////////////////////////////////////////////////////////
        /////////////////////////////////////////////////////////////////////////////////////////

        ///  Report SQS problem.
        private void process_sqs_error(Amazon.SQS.AmazonSQSException sqs_exception)
        {
            // Picks the box text from the service error code; every path then writes the code to
            // the status line, even for a failed send or receive rather than a connect.
            switch (sqs_exception.ErrorCode) 
            {
                // Both codes fall through to the same credentials message.
                case ("InvalidClientTokenId"):
                case ("SignatureDoesNotMatch"):
                    MessageBox.Show("Invalid AWS credentials.", sqsCaption, 
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case ("OptInRequired"):
                    MessageBox.Show("Your AWS account does not have SQS access.\nPlease visit: http://www.amazon.com/sqs", sqsCaption, 
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                default:
                    MessageBox.Show("General SQS Error: " + sqs_exception.ErrorCode, sqsCaption, 
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            // The batch handler overwrites this status line right after the call with its own
            // failure text.
            Status.Text = "Connection failed: " + sqs_exception.ErrorCode;
        }

        private string base64Encode(string data)
        {
            string  encoded_data;

            // Text goes to UTF-8 bytes and then to base64, so "é" becomes bytes C3 A9 and then
            // "w6k=".
            byte[] bytes = Encoding.UTF8.GetBytes(data);
            encoded_data = Convert.ToBase64String(bytes);

            return (encoded_data);
        }

        private string base64Decode(string data)
        {
            int     dataCount;
            string  decoded_data;
            byte[]  bytes;
            char[]  chars;

            // A fresh decoder per call means no partial bytes carry over from one body to the
            // next; a UTF8Encoding built this way puts U+FFFD in place of invalid bytes rather
            // than throwing.
            UTF8Encoding utf8 = new UTF8Encoding();
            Decoder utf8_decoder = utf8.GetDecoder();

	    bytes = Convert.FromBase64String(data);
	    // The character count is taken first so the char array is exactly the decoded length.
	    dataCount = utf8_decoder.GetCharCount(bytes, 0, bytes.Length);
	    chars = new char[dataCount];
            utf8_decoder.GetChars(bytes, 0, bytes.Length, chars, 0);
	    decoded_data = new string(chars);

            return (decoded_data);
        }


    }
}
