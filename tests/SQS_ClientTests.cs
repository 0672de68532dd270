/*
 * Tests drive the SQS_Client form by reaching its private controls and handlers through
 * reflection: control<T> reads a field by name and handle calls a handler as if its control had
 * raised it. Each test instance gets its own form and its own queue names, so messages cannot leak
 * between tests. Queues are seeded and inspected through a separate AmazonSQSClient, with put
 * encoding Base64 and bodies decoding it. EC2 state is read back through a fresh EC2Operation, and
 * message_box closes each MessageBox the form shows, recording its text and how many were open at
 * once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Amazon.SQS;
using Amazon.SQS.Model;
using AmazonWebServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SQS_EC2_Demo.Tests
{
    //  Drives SQS_Client through its own handlers and timer ticks, against moto_server and the EC2
    //  stand-in in stubs/. Run through stubs/run.sh, which starts both and sets SQS_SERVICE_URL.
    public class SQS_ClientTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of this class for each test, so every test starts with a
        /// fresh, stopped form.
        /// </summary>
        SQS_Client client = new SQS_Client();
        /// <summary>
        /// Reads and seeds the queues directly, without the form; its keys match the ones typed
        /// into the form below.
        /// </summary>
        AmazonSQSClient sqs = new AmazonSQSClient("test-key", "test-secret");
        string prefix = "test-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// Starts at zero for each test; only the closer timer in message_box raises it.
        /// </summary>
        int most_boxes;     //  most MessageBoxes open at once in message_box

        public SQS_ClientTests()
        {
            //  Queue names of this test's own, so that no test reads another's messages.
            control<TextBox>("access_key").Text = "test-key";
            control<TextBox>("secret_key").Text = "test-secret";
            control<TextBox>("request_queue").Text = prefix + "-todo";
            control<TextBox>("results_queue").Text = prefix + "-results";
            control<TextBox>("dead_letter_queue").Text = prefix + "-errors";
        }

        public void Dispose()
        {
            client.Dispose();
        }

        [Fact]
        public void Start_creates_the_queues_and_launches_an_instance()
        {
            start();

            // Receiving from a queue that does not exist throws, as Start_needs_both_keys relies
            // on, so these three empty lists show that all three queues were created and are still
            // empty.
            Assert.Empty(bodies(prefix + "-todo"));
            Assert.Empty(bodies(prefix + "-results"));
            Assert.Empty(bodies(prefix + "-errors"));
            // describe uses Single, so this also checks that exactly one reservation holds the
            // instance.
            XElement reservation = describe(control<TextBox>("ami_instance").Text);
            Assert.Equal(control<TextBox>("ami_reservation").Text, value(reservation, "reservationId"));
            Assert.StartsWith("Instance starting: ", control<TextBox>("instance_status").Text);
            Assert.EndsWith(" secs", control<TextBox>("instance_status").Text);
            Assert.Equal("Connection to SQS successful", control<TextBox>("Status").Text);
            Assert.Equal("Stop", control<Button>("connection_button").Text);
        }

        [Fact]
        public void Submit_Request_sends_the_trimmed_text()
        {
            start();
            // The padding on both sides is what the trimming has to remove.
            control<TextBox>("messageText").Text = "  hello  ";

            handle("SubmitMessage_Click");

            // bodies decodes Base64, so this passes only if the form sent the trimmed text
            // Base64-encoded.
            Assert.Equal(new[] { "hello" }, bodies(prefix + "-todo"));
        }

        [Fact]
        public void Submit_Batch_sends_Message_Count_messages()
        {
            start();
            control<NumericUpDown>("batch_count").Value = 3;

            handle("submit_batch_Click");
            // Four ticks for a batch of three; the assertions below need the batch to have
            // finished within them.
            for (int tick = 0; tick < 4; tick++)
                handle("batch_submit_poll_Tick");

            // Sorted because SQS does not promise delivery order; the bodies are zero-padded
            // five-digit counters.
            Assert.Equal(new[] { "00001", "00002", "00003" }, bodies(prefix + "-todo").OrderBy(body => body));
            Assert.Equal("Batch process complete", control<TextBox>("Status").Text);
            Assert.True(control<Button>("SubmitMessage").Enabled);
            Assert.True(control<Button>("submit_batch").Enabled);
            Assert.True(control<NumericUpDown>("batch_count").Enabled);

            //  A failed send ends the batch with one box, though the timer's interval is shorter
            //  than the time the box stays open.
            control<TextBox>("request_queue").Text = prefix + "-missing";
            handle("submit_batch_Click");
            Assert.StartsWith("General SQS Error: ", message_box(() => handle("batch_submit_poll_Tick")));
            // This is the only message_box call in the test, so the count covers just this
            // failure.
            Assert.Equal(1, most_boxes);
            Assert.False(control<System.Windows.Forms.Timer>("batch_submit_poll").Enabled);
        }

        [Fact]
        public void A_success_is_listed_and_deleted()
        {
            start();
            put(prefix + "-results", "olleh");

            // One tick is enough for the single waiting message to be listed and deleted.
            handle("results_poll_Tick");

            // Single fails on an empty list as well as on duplicates.
            ListViewItem item = control<ListView>("Results").Items.Cast<ListViewItem>().Single();
            Assert.Equal("Success", item.Text);
            Assert.Equal("olleh", item.SubItems[1].Text);
            Assert.Empty(bodies(prefix + "-results"));
        }

        [Fact]
        public void An_error_is_listed_in_red_and_deleted()
        {
            start();
            put(prefix + "-errors", "bad input");

            handle("error_poll_Tick");

            ListViewItem item = control<ListView>("Results").Items.Cast<ListViewItem>().Single();
            Assert.Equal("Input Error", item.Text);
            Assert.Equal(Color.Red, item.SubItems[0].ForeColor);
            Assert.Equal("bad input", item.SubItems[1].Text);
            Assert.Empty(bodies(prefix + "-errors"));
        }

        [Fact]
        public void Clear_Results_empties_the_list()
        {
            // No start is needed; clearing the list does not touch SQS.
            control<ListView>("Results").Items.Add("Success");

            handle("clear_results_Click");

            Assert.Empty(control<ListView>("Results").Items);
        }

        [Fact]
        public void The_EC2_poll_shows_running_once_the_instance_is_up()
        {
            start();
            string instance_id = control<TextBox>("ami_instance").Text;
            // The instance reports pending for its first three seconds, so this waits until it has
            // become running before the poll reads it.
            while (value(describe(instance_id), "name") == "pending")
                Thread.Sleep(200);

            handle("ec2_poll_Tick");

            Assert.Equal("running", control<TextBox>("instance_status").Text);
        }

        [Fact]
        public void Stop_and_closing_the_window_terminate_the_instance()
        {
            start();
            string instance_id = control<TextBox>("ami_instance").Text;

            // A click while connected stops the connection.
            handle("connection_button_Click");

            Assert.Equal("terminated", value(describe(instance_id), "name"));
            Assert.Equal("", control<TextBox>("ami_reservation").Text);
            Assert.Equal("", control<TextBox>("ami_instance").Text);
            Assert.Equal("", control<TextBox>("instance_status").Text);
            // The poll name is passed as the assertion's message, so a failure names the timer
            // still running.
            foreach (string poll in new[] { "results_poll", "error_poll", "batch_submit_poll", "ec2_poll" })
                Assert.False(control<System.Windows.Forms.Timer>(poll).Enabled, poll);
            Assert.Equal("Connection to SQS stopped", control<TextBox>("Status").Text);
            Assert.Equal("Start", control<Button>("connection_button").Text);

            // The form is shown first so that Close below acts on an open window.
            client.Show();
            start();
            instance_id = control<TextBox>("ami_instance").Text;
            // Closing the window has to terminate this second instance too.
            client.Close();

            Assert.Equal("terminated", value(describe(instance_id), "name"));
        }

        [Fact]
        public void Start_needs_both_keys()
        {
            control<TextBox>("secret_key").Text = "";

            Assert.Equal("Please enter both Access Key Id & Secret Access Key", message_box(() => handle("connection_button_Click")));
            Assert.Throws<AmazonSQSException>(() => bodies(prefix + "-todo"));
            Assert.Equal("Start", control<Button>("connection_button").Text);
        }

        [Fact]
        public void Start_with_a_bad_queue_name_stays_stopped()
        {
            // SQS queue names allow only letters, digits, hyphens and underscores, so the space
            // makes CreateQueue fail.
            control<TextBox>("request_queue").Text = prefix + " todo";

            Assert.Equal("General SQS Error: InvalidParameterValue", message_box(() => handle("connection_button_Click")));
            Assert.Equal("Connection failed: InvalidParameterValue", control<TextBox>("Status").Text);
            Assert.Equal("Start", control<Button>("connection_button").Text);
            Assert.False(control<System.Windows.Forms.Timer>("results_poll").Enabled);
        }

        [Fact]
        public void Start_with_a_bad_AMI_ID_still_starts_the_polls()
        {
            // RunInstances rejects any AMI ID not starting with "ami-" by throwing an
            // InvalidAMIID.Malformed error.
            control<TextBox>("ami_id").Text = "bad-e346a38a";

            Assert.StartsWith("Starting EC2 Instance failed: ", message_box(() => handle("connection_button_Click")));
            // The SQS side still connects, so both receive polls run even though EC2 failed.
            Assert.True(control<System.Windows.Forms.Timer>("results_poll").Enabled);
            Assert.True(control<System.Windows.Forms.Timer>("error_poll").Enabled);
        }

        [Fact]
        public void A_result_that_is_not_Base64_is_reported()
        {
            start();
            SendMessage request = new SendMessage();
            // Sent raw, without put's Base64 encoding, so the form cannot decode it.
            request.MessageBody = "not base64!";
            //  More failures wait on both queues, and the polls still run while the box is open.
            for (int n = 0; n < 3; n++)
                foreach (string queue in new[] { prefix + "-results", prefix + "-errors" })
                {
                    request.QueueName = queue;
                    sqs.SendMessage(request);
                }

            // The first bad result produces the only box; the other five bad messages are still
            // waiting while it stays open.
            Assert.StartsWith("Generic Error: ", message_box(() => handle("results_poll_Tick")));
            Assert.StartsWith("SQS request failed: ", control<TextBox>("Status").Text);
            Assert.Equal(1, most_boxes);
        }

        /////////////////////////////////////////////////////////////////////////////////////////

        T control<T>(string name)
        {
            // The field is looked up by name on SQS_Client; a wrong name makes GetField return
            // null, so the call fails with a NullReferenceException, and a wrong T makes the cast
            // throw.
            return (T)typeof(SQS_Client).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(client);
        }

        void handle(string name)
        {
            // The handler must take (object, EventArgs); anything it throws reaches the test
            // wrapped in a TargetInvocationException.
            typeof(SQS_Client).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(client, new object[] { client, EventArgs.Empty });
        }

        void start()
        {
            // Clicks Start and fails at once if the form did not reach its connected state.
            handle("connection_button_Click");
            Assert.Equal("Stop", control<Button>("connection_button").Text);
        }

        //  Runs the action and returns the text of the MessageBox it shows, which blocks under
        //  Mono until a Windows Forms timer closes it, after longer than the polls' intervals.
        string message_box(Action action)
        {
            string text = null;
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer();
            // 600 ms between sweeps of open boxes.
            closer.Interval = 600;
            closer.Tick += (sender, e) =>
            {
                // Mono's MessageBox windows show up among the open forms as the MessageBoxForm
                // type, whose text sits in the private msgbox_text field.
                List<Form> boxes = Application.OpenForms.Cast<Form>().Where(form => form.GetType().Name == "MessageBoxForm").ToList();
                // Counted before closing, so a second box opened while the first was still up
                // raises the count to 2.
                most_boxes = Math.Max(most_boxes, boxes.Count);
                foreach (Form box in boxes)
                {
                    text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    box.Close();
                }
            };
            // Started before the action because MessageBox.Show runs its own modal message loop,
            // and only inside that loop can the timer tick and close the box.
            closer.Start();
            action();
            closer.Dispose();
            // Null when the action showed no box; if several were closed, the last one read wins.
            return text;
        }

        void put(string queue, string text)
        {
            SendMessage request = new SendMessage();
            request.QueueName = queue;
            // Encoded the same way bodies decodes, so a put followed by bodies returns the
            // original text.
            request.MessageBody = Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
            sqs.SendMessage(request);
        }

        //  Every message now on the queue, decoded; each stays hidden for a while once received.
        List<string> bodies(string queue)
        {
            List<string> found = new List<string>();
            ReceiveMessage request = new ReceiveMessage();
            request.QueueName = queue;
            List<Amazon.SQS.Model.Message> messages;
            // Receiving stops at the first empty reply; messages already received stay hidden, so
            // each call can only return ones not seen yet.
            while ((messages = sqs.ReceiveMessage(request).ReceiveMessageResult.Message).Count > 0)
                found.AddRange(messages.Select(message => Encoding.UTF8.GetString(Convert.FromBase64String(message.Body))));
            return found;
        }

        //  The stand-in's reservation that holds the instance.
        static XElement describe(string instance_id)
        {
            // A new EC2Operation sees the form's instances because its list of instances is static
            // and shared.
            EC2Response response = new EC2Operation("test-key", "test-secret").DescribeInstances(instance_id);
            // With an instance ID the reply has one reservation item per matching instance, so
            // Single expects exactly one match.
            return XDocument.Parse(response.Text).Descendants().Single(element => element.Name.LocalName == "item" && element.Parent.Name.LocalName == "reservationSet");
        }

        static string value(XElement element, string name)
        {
            // Takes the first descendant in document order; within a reservation item only
            // instanceState holds a "name" element, so value(reservation, "name") gives the
            // instance's state.
            return element.Descendants().First(child => child.Name.LocalName == name).Value;
        }
    }
}
