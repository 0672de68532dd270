// Stand-in for the EC2 client library (AmazonWebServices) that src/SQS_Client.cs uses: only the
// members it calls. EC2 starts machines and is not rebuilt here: reservations live in this process,
// in one list shared by every EC2Operation. An instance is pending for its first few seconds, then
// running, and runs nothing; the replies are the XML that the client reads.
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace AmazonWebServices
{
    public class EC2Response
    {
        public string Text { get; set; }
    }

    public class EC2Operation
    {
        class Instance
        {
            public string reservation_id;
            public string instance_id;
            public string image_id;
            public string group_id;
            public DateTime launched;
            public bool terminated;
        }

        static XNamespace ec2_namespace = "http://ec2.amazonaws.com/doc/2007-01-19/";
        static List<Instance> instances = new List<Instance>();
        static Random random = new Random();
        static TimeSpan pending_time = TimeSpan.FromSeconds(3);

        /// <summary>
        /// Both keys are dropped and nothing is signed or sent, unlike the real operation, which
        /// calls the EC2 service with them.
        /// </summary>
        public EC2Operation(string accessKeyId, string secretAccessKey)
        {
        }

        public EC2Response RunInstances(string imageId, int minCount, int maxCount, string keyName, string userData, string[] securityGroups)
        {
            if (imageId == null || !imageId.StartsWith("ami-"))
                throw new Exception("InvalidAMIID.Malformed: Invalid id: \"" + imageId + "\"");

            string reservation_id = new_id("r-");
            // Exactly maxCount instances are always made, and minCount, keyName and userData are
            // ignored; EC2 itself launches between minCount and maxCount and hands the key pair
            // and user data to each instance.
            for (int i = 0; i < maxCount; i++)
            {
                Instance instance = new Instance();
                instance.reservation_id = reservation_id;
                instance.instance_id = new_id("i-");
                instance.image_id = imageId;
                instance.group_id = securityGroups == null || securityGroups.Length == 0 ? "default" : securityGroups[0];
                instance.launched = DateTime.Now;
                instances.Add(instance);
            }
            // The reply holds only the reservation ID, while EC2's RunInstancesResponse also lists
            // the launched instances and the owner.
            return reply(new XElement(ec2_namespace + "RunInstancesResponse",
                new XElement(ec2_namespace + "reservationId", reservation_id)));
        }

        //  A null instanceId describes every reservation.
        public EC2Response DescribeInstances(string instanceId)
        {
            XElement reservation_set = new XElement(ec2_namespace + "reservationSet");
            foreach (Instance instance in instances)
            {
                if (instanceId != null && instance.instance_id != instanceId)
                    continue;
                reservation_set.Add(new XElement(ec2_namespace + "item",
                    new XElement(ec2_namespace + "reservationId", instance.reservation_id),
                    new XElement(ec2_namespace + "ownerId", "123456789012"),
                    new XElement(ec2_namespace + "groupSet",
                        new XElement(ec2_namespace + "item", new XElement(ec2_namespace + "groupId", instance.group_id))),
                    new XElement(ec2_namespace + "instancesSet",
                        new XElement(ec2_namespace + "item",
                            new XElement(ec2_namespace + "instanceId", instance.instance_id),
                            new XElement(ec2_namespace + "imageId", instance.image_id),
                            new XElement(ec2_namespace + "dnsName", ""),
                            new XElement(ec2_namespace + "instanceState",
                                new XElement(ec2_namespace + "name", state(instance)))))));
            }
            return reply(new XElement(ec2_namespace + "DescribeInstancesResponse", reservation_set));
        }

        public EC2Response TerminateInstances(string instanceId)
        {
            XElement instances_set = new XElement(ec2_namespace + "instancesSet");
            foreach (Instance instance in instances)
            {
                if (instance.instance_id != instanceId)
                    continue;
                instance.terminated = true;
                instances_set.Add(new XElement(ec2_namespace + "item",
                    new XElement(ec2_namespace + "instanceId", instance.instance_id),
                    new XElement(ec2_namespace + "currentState", new XElement(ec2_namespace + "name", state(instance)))));
            }
            return reply(new XElement(ec2_namespace + "TerminateInstancesResponse", instances_set));
        }

        static string state(Instance instance)
        {
            if (instance.terminated)
                return "terminated";
            return DateTime.Now - instance.launched < pending_time ? "pending" : "running";
        }

        static string new_id(string prefix)
        {
            return prefix + random.Next().ToString("x8");
        }

        static EC2Response reply(XElement root)
        {
            EC2Response response = new EC2Response();
            response.Text = root.ToString();
            return response;
        }
    }
}
