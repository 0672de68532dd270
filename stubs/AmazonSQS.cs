// Stand-in for the Amazon SQS client library (Amazon.SQS, Amazon.SQS.Model) that
// src/SQS_Client.cs uses: only the members it calls. It speaks the SQS Query API
// (Version 2012-11-05), signed with Signature Version 4, to the endpoint in SQS_SERVICE_URL.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Amazon.SQS
{
    public class AmazonSQSException : Exception
    {
        public AmazonSQSException(string errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public string ErrorCode { get; private set; }
    }

    public class AmazonSQSClient
    {
        string access_key;
        string secret_key;
        string service_url;
        Dictionary<string, string> queue_urls = new Dictionary<string, string>();

        public AmazonSQSClient(string accessKeyId, string secretAccessKey)
        {
            access_key = accessKeyId;
            secret_key = secretAccessKey;
            // The endpoint comes from SQS_SERVICE_URL, falling back to the us-east-1 address; the
            // real client does not read that variable and takes its endpoint from its configured
            // region.
            service_url = Environment.GetEnvironmentVariable("SQS_SERVICE_URL") ?? "https://sqs.us-east-1.amazonaws.com";
        }

        public void CreateQueue(Model.CreateQueue request)
        {
            XmlDocument reply = call(service_url, "CreateQueue", "QueueName", request.QueueName);
            queue_urls[request.QueueName] = find(reply, "QueueUrl");
        }

        public void SendMessage(Model.SendMessage request)
        {
            call(queue_url(request.QueueName), "SendMessage", "MessageBody", request.MessageBody);
        }

        public Model.ReceiveMessageResponse ReceiveMessage(Model.ReceiveMessage request)
        {
            XmlDocument reply = call(queue_url(request.QueueName), "ReceiveMessage");
            Model.ReceiveMessageResponse response = new Model.ReceiveMessageResponse();

            foreach (XmlNode node in reply.SelectNodes("//*[local-name()='Message']"))
            {
                Model.Message message = new Model.Message();
                message.Body = node["Body"].InnerText;
                message.ReceiptHandle = node["ReceiptHandle"].InnerText;
                response.ReceiveMessageResult.Message.Add(message);
            }
            return response;
        }

        public void DeleteMessage(Model.DeleteMessage request)
        {
            call(queue_url(request.QueueName), "DeleteMessage", "ReceiptHandle", request.ReceiptHandle);
        }

        //  A queue name becomes its URL through GetQueueUrl, once per client.
        string queue_url(string queue_name)
        {
            if (!queue_urls.ContainsKey(queue_name))
                queue_urls[queue_name] = find(call(service_url, "GetQueueUrl", "QueueName", queue_name), "QueueUrl");
            return queue_urls[queue_name];
        }

        static string find(XmlDocument reply, string name)
        {
            XmlNode node = reply.SelectSingleNode("//*[local-name()='" + name + "']");
            return node == null ? null : node.InnerText;
        }

        //  One signed, form-encoded POST; an ErrorResponse becomes an AmazonSQSException.
        XmlDocument call(string url, string action, params string[] parameters)
        {
            StringBuilder form = new StringBuilder("Action=" + action + "&Version=2012-11-05");
            for (int i = 0; i < parameters.Length; i += 2)
                form.Append("&" + parameters[i] + "=" + Uri.EscapeDataString(parameters[i + 1]));
            byte[] body = Encoding.UTF8.GetBytes(form.ToString());

            Uri uri = new Uri(url);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded; charset=utf-8";
            request.ServicePoint.Expect100Continue = false;
            sign(request, uri, body);
            using (Stream stream = request.GetRequestStream())
                stream.Write(body, 0, body.Length);

            XmlDocument reply = new XmlDocument();
            try
            {
                using (WebResponse response = request.GetResponse())
                    reply.Load(response.GetResponseStream());
            }
            catch (WebException ex)
            {
                if (ex.Response == null)
                    throw;
                using (WebResponse response = ex.Response)
                    reply.Load(response.GetResponseStream());
                if (find(reply, "Code") == null)
                    throw;
                throw new AmazonSQSException(find(reply, "Code"), find(reply, "Message"));
            }
            return reply;
        }

        //  Signature Version 4, region us-east-1, service sqs.
        void sign(HttpWebRequest request, Uri uri, byte[] body)
        {
            DateTime now = DateTime.UtcNow;
            string amz_date = now.ToString("yyyyMMdd'T'HHmmss'Z'");
            string date = now.ToString("yyyyMMdd");
            // The region in the scope and signing key is fixed at us-east-1 whatever the endpoint,
            // whereas the real client signs for the region it is configured with.
            string scope = date + "/us-east-1/sqs/aws4_request";
            string signed_headers = "content-type;host;x-amz-date";

            string canonical_request = "POST\n" + uri.AbsolutePath + "\n\n"
                + "content-type:" + request.ContentType + "\n"
                + "host:" + uri.Authority + "\n"
                + "x-amz-date:" + amz_date + "\n\n"
                + signed_headers + "\n" + hex(SHA256.Create().ComputeHash(body));
            string string_to_sign = "AWS4-HMAC-SHA256\n" + amz_date + "\n" + scope + "\n"
                + hex(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(canonical_request)));

            byte[] key = Encoding.UTF8.GetBytes("AWS4" + secret_key);
            foreach (string part in new string[] { date, "us-east-1", "sqs", "aws4_request", string_to_sign })
                key = new HMACSHA256(key).ComputeHash(Encoding.UTF8.GetBytes(part));

            request.Headers["X-Amz-Date"] = amz_date;
            request.Headers["Authorization"] = "AWS4-HMAC-SHA256 Credential=" + access_key + "/" + scope
                + ", SignedHeaders=" + signed_headers + ", Signature=" + hex(key);
        }

        static string hex(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", "").ToLowerInvariant();
        }
    }
}

namespace Amazon.SQS.Model
{
    public class CreateQueue
    {
        public string QueueName { get; set; }
    }

    public class SendMessage
    {
        public string QueueName { get; set; }
        public string MessageBody { get; set; }
    }

    public class ReceiveMessage
    {
        public string QueueName { get; set; }
    }

    public class DeleteMessage
    {
        public string QueueName { get; set; }
        public string ReceiptHandle { get; set; }
    }

    public class ReceiveMessageResponse
    {
        public ReceiveMessageResult ReceiveMessageResult { get; } = new ReceiveMessageResult();
    }

    public class ReceiveMessageResult
    {
        public List<Message> Message { get; } = new List<Message>();
    }

    public class Message
    {
        public string Body { get; set; }
        public string ReceiptHandle { get; set; }
    }
}
