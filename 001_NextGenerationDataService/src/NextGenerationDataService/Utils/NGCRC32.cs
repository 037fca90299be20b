/*
 * Computes a CRC-32 checksum over gateway and sensor configuration objects by feeding their
 * fields, one at a time, into a CRC-32 calculation of the MPEG-2 variant. Each result becomes the
 * starting value of the next calculation. Each calcCrc_ method takes the running value in and
 * returns the updated value, so callers pass one uint through several calls and the final number
 * covers every field visited. Composite configurations call the smaller helpers in a fixed order,
 * and the field order inside each helper is part of the result: swapping two steps can give a
 * different checksum for the same data. Numbers go in as BitConverter bytes, text as UTF-8 and
 * byte-string fields as their raw bytes.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace NextGenerationDataService.Utils
{
    /// <summary>
    /// Declares no fields; the running CRC lives only in the uint that callers pass in and get back
    /// from each method.
    /// </summary>
    public static class NGCRC32
    {

        /// <summary>
        /// Computes the CRC-32 of the first size bytes of buffer, with the register seeded from
        /// initial_value rather than the variant's usual start value, and returns it as a uint.
        /// Passing the previous result back in as initial_value is how every helper below extends
        /// one checksum across many fields. A size larger than buffer.Length makes ComputeHash
        /// throw, and size 0 hashes no bytes.
        /// </summary>
        public static uint calculateByteBuffer(uint initial_value, byte[] buffer, int size)
        {
            // Mpeg2 selects the CRC-32 parameter set. Only its initializer is changed below, so
            // the other settings stay those of that variant.
            Nito.KitchenSink.CRC.CRC32.Definition def = Nito.KitchenSink.CRC.CRC32.Definition.Mpeg2;
            // Seeding with the caller's value is what chains the calls. With a fixed seed here,
            // each field would be checked on its own and the later fields could not build on the
            // earlier ones.
            def.Initializer = initial_value;
            HashAlgorithm hashAlgorithm = def.Create();
            hashAlgorithm.Initialize();
            hashAlgorithm.ComputeHash(buffer, 0, size);
            // After ComputeHash, Hash holds the digest bytes. BitConverter reads the first four of
            // them in host byte order to form the returned uint.
            Byte[] hash = hashAlgorithm.Hash;
            return BitConverter.ToUInt32(hash, 0);
        }


        /// <summary>
        /// Folds the backend connection settings into crc in this order: user name, then password,
        /// both addresses, port, trust store, proxy address and proxy port. Text fields are UTF-8
        /// encoded, password and trust store go in as raw bytes, and each port goes in as four
        /// bytes. A null text field makes GetBytes throw ArgumentNullException before any later
        /// field is reached.
        /// </summary>
        private static uint calcCrc_BackendConfiguration(Backendconfiguration.BackendConfiguration config, uint crc)
        {
            // username
            byte[] username = UTF8Encoding.UTF8.GetBytes(config.USERNAME);
            // The size passed is the UTF-8 byte count, not the character count. For example,
            // "naïve" has 5 characters but 6 bytes, and all 6 are hashed.
            crc = calculateByteBuffer(crc, username, username.Length);
            // password
            { byte[] bytes = config.PASSWORD.ToByteArray(); crc = calculateByteBuffer(crc, bytes, config.PASSWORD.Length); }
            // address1
            byte[] address1 = UTF8Encoding.UTF8.GetBytes(config.ADDRESS1);
            // Both addresses are hashed even when empty. An empty string yields a zero-length
            // array and contributes no bytes.
            crc = calculateByteBuffer(crc, address1, address1.Length);
            // address2
            byte[] address2 = UTF8Encoding.UTF8.GetBytes(config.ADDRESS2);
            // ADDRESS2 follows ADDRESS1 directly, so exchanging the two values can change the
            // checksum even though the same bytes are present.
            crc = calculateByteBuffer(crc, address2, address2.Length);
            // port
            { byte[] bytes = BitConverter.GetBytes(config.PORT); crc = calculateByteBuffer(crc, bytes, sizeof(UInt32)); }
            // truststore
            byte[] truststore = config.TRUSTSTORE.ToByteArray();
            // TRUSTSTORE's own Length is the size, so exactly the bytes of the stored value are
            // hashed, whatever their count.
            crc = calculateByteBuffer(crc, truststore, config.TRUSTSTORE.Length);
            // proxyaddress
            byte[] proxyaddress = UTF8Encoding.UTF8.GetBytes(config.PROXYADDRESS);
            // The proxy address sits between the trust store and the proxy port in the byte
            // sequence. Moving this step elsewhere changes the order and so the value.
            crc = calculateByteBuffer(crc, proxyaddress, proxyaddress.Length);
            // proxyport
            { byte[] bytes = BitConverter.GetBytes(config.PROXYPORT); crc = calculateByteBuffer(crc, bytes, sizeof(UInt32)); }

            return crc;
        }
        /// <summary>
        /// Folds one functional-location entry into crc as five 4-byte numbers, 20 bytes per entry:
        /// the id, then the two MEASRATE values, then the two TWFRATE values.
        /// </summary>
        private static uint calcCrc_FunctionalLocationConfiguration(Functionallocationconfiguration.FunctionalLocationConfiguration config, uint crc)
        {
            {
                // BitConverter.GetBytes follows host byte order. An id of 1000 (0x3E8) becomes E8
                // 03 00 00 on a little-endian machine, and those four bytes are hashed.
                byte[] bytes = BitConverter.GetBytes(config.FUNCTIONALLOCATIONCONFIGID);
                // sizeof(UInt32) is 4, so only the first four bytes of the array are hashed. If
                // the field's type is wider, its remaining bytes are not part of the checksum.
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.MEASRATENOALARM);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.MEASRATEALARM);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.TWFRATENOALARM);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.TWFRATEALARM);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            return crc;
        }
        /// <summary>
        /// Checksums a gateway configuration as its NTP settings followed by its measurement
        /// settings. Nothing else on the object is read, and swapping the two calls would feed the
        /// same bytes in a different order.
        /// </summary>
        public static uint calcCrc_GatewayConfiguration(Gatewayconfiguration.GatewayConfiguration config, uint crc)
        {
            // A null NtpConfiguration throws NullReferenceException inside the helper at its first
            // field access, before the measurement settings are reached.
            crc = calcCrc_NtpConfiguration(config.NtpConfiguration, crc);
            crc = calcCrc_MeasurementConfiguration(config.MeasurementConfiguration, crc);

            return crc;
        }
        /// <summary>
        /// Checksums the full gateway setup. Five top-level fields come first, then the network,
        /// mesh, backend, MQTT broker and NTP sections in that order, each helper continuing from
        /// the value the previous one returned.
        /// </summary>
        public static uint calcCrc_GatewayConfiguration2(Gatewayconfiguration2.GatewayConfiguration2 config, uint crc)
        {

            {
                // VIRTUALID goes in as four bytes in host order.
                byte[] bytes = BitConverter.GetBytes(config.VIRTUALID);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }
            {
                // USERID is hashed as raw bytes with its own Length, not as text.
                byte[] bytes = config.USERID.ToByteArray();
                crc = calculateByteBuffer(crc, bytes, config.USERID.Length);
            }
            {
                // Eight bytes are hashed here, so GetBytes must return at least eight. That holds
                // for a 64-bit TIMESTAMP, and a 4-byte value would make ComputeHash throw.
                byte[] bytes = BitConverter.GetBytes(config.TIMESTAMP);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt64));
            }
            {
                // Here LOCATIONSTRING is text and is UTF-8 encoded, while calcCrc_Configuration2V1
                // hashes its own LOCATIONSTRING through ToByteArray.
                byte[] bytes = UTF8Encoding.UTF8.GetBytes(config.LOCATIONSTRING);
                crc = calculateByteBuffer(crc, bytes, bytes.Length);
            }
            {
                byte[] bytes = UTF8Encoding.UTF8.GetBytes(config.GATEWAYNAME);
                crc = calculateByteBuffer(crc, bytes, bytes.Length);
            }

            // The section helpers run after the top-level fields and each receives the running
            // value, so reordering these five lines changes the result.
            crc = calcCrc_NetworkConfiguration(config.NetworkConfiguration, crc);
            crc = calcCrc_MeshConfiguration(config.MeshConfiguration, crc);
            crc = calcCrc_BackendConfiguration(config.BackendConfiguration, crc);
            crc = calcCrc_MQTTBrokerConfiguration(config.MQTTBrokerConfiguration, crc);
            // NtpConfiguration is also hashed by calcCrc_GatewayConfiguration through this same
            // helper, so equal NTP settings contribute the same bytes to both checksums.
            crc = calcCrc_NtpConfiguration(config.NtpConfiguration, crc);


            return crc;
        }
        /// <summary>
        /// Folds every functional-location entry and then every sensor entry, each collection in
        /// its enumeration order. If both collections are empty, no loop body runs and crc comes
        /// back exactly as passed in. For example, 2 locations and 3 sensors take 2×5 + 3×6 = 28
        /// CRC steps.
        /// </summary>
        private static uint calcCrc_MeasurementConfiguration(Measurementconfiguration.MeasurementConfiguration config, uint crc)
        {
            // All locations are folded before any sensor, so reordering either list, or moving an
            // entry between them, changes the value.
            foreach (Functionallocationconfiguration.FunctionalLocationConfiguration fl in config.FunctionalLocationConfiguration)
            {
                crc = calcCrc_FunctionalLocationConfiguration(fl, crc);
            }
            foreach (Sensormeasurementconfiguration.SensorMeasurementConfiguration sensor in config.SensorMeasurementConfiguration)
            {
                crc = calcCrc_SensorMeasurementConfiguration(sensor, crc);
            }

            return crc;
        }
        /// <summary>
        /// Folds the mesh settings: PANID as four bytes, then the encryption key as raw bytes sized
        /// by its own Length.
        /// </summary>
        private static uint calcCrc_MeshConfiguration(Meshconfiguration.MeshConfiguration config, uint crc)
        {
            {
                byte[] bytes = BitConverter.GetBytes(config.PANID);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }
            {
                byte[] bytes = config.ENCRYPTIONKEY.ToByteArray();
                crc = calculateByteBuffer(crc, bytes, config.ENCRYPTIONKEY.Length);
            }

            return crc;
        }
        /// <summary>
        /// Only PASSWORD is read here, so changing any other member of this object leaves this
        /// section's contribution unchanged.
        /// </summary>
        private static uint calcCrc_MQTTBrokerConfiguration(Mqttbrokerconfiguration.MQTTBrokerConfiguration config, uint crc)
        {
            {
                byte[] bytes = config.PASSWORD.ToByteArray();
                crc = calculateByteBuffer(crc, bytes, config.PASSWORD.Length);
            }

            return crc;
        }
        /// <summary>
        /// Folds the network settings in a fixed order. Enumerations and numbers go in as four
        /// bytes each, and address, DNS, SSID, APN, user, country and EAP strings as UTF-8.
        /// Passwords, the PIN, certificates and key material go in as raw bytes.
        /// </summary>
        private static uint calcCrc_NetworkConfiguration(Networkconfiguration.NetworkConfiguration config, uint crc)
        {
            {
                // The enum is cast to uint and then to ulong, so GetBytes returns eight bytes and
                // four of them are hashed. For the value 2 on a little-endian host, the array is
                // 02 00 00 00 00 00 00 00 and 02 00 00 00 is hashed, the same bytes
                // GetBytes((uint)2) gives.
                byte[] bytes = BitConverter.GetBytes((ulong)(uint)(config.IPADDRESSINGMETHOD));
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32)); // this maps to a uint32
            }
            {
                byte[] bytes = UTF8Encoding.UTF8.GetBytes(config.IPADDRESS);
                crc = calculateByteBuffer(crc, bytes, bytes.Length);
            }
            {
                byte[] bytes = UTF8Encoding.UTF8.GetBytes(config.IPSUBNETMASK);
                crc = calculateByteBuffer(crc, bytes, bytes.Length);
            }
            {
                byte[] bytes = UTF8Encoding.UTF8.GetBytes(config.IPDEFAULTGATEWAY);
                crc = calculateByteBuffer(crc, bytes, bytes.Length);
            }
            {
                byte[] bytes = UTF8Encoding.UTF8.GetBytes(config.IPPRIMARYDNS);
                crc = calculateByteBuffer(crc, bytes, bytes.Length);
            }
            {
                byte[] bytes = UTF8Encoding.UTF8.GetBytes(config.IPSECONDARYDNS);
                crc = calculateByteBuffer(crc, bytes, bytes.Length);
            }
            {
                byte[] bytes = UTF8Encoding.UTF8.GetBytes(config.WIFISSID);
                crc = calculateByteBuffer(crc, bytes, bytes.Length);
            }
            {
                // WIFIPASSWORD is hashed as raw bytes with its own Length, unlike the SSID just
                // before it, which is UTF-8 encoded text.
                byte[] bytes = config.WIFIPASSWORD.ToByteArray();
                crc = calculateByteBuffer(crc, bytes, config.WIFIPASSWORD.Length);
            }
            {
                byte[] bytes = BitConverter.GetBytes((ulong)(uint)(config.MOBILESERVICETYPE));
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32)); // this maps to a uint32
            }
            {
                byte[] bytes = config.MOBILEPIN.ToByteArray();
                crc = calculateByteBuffer(crc, bytes, config.MOBILEPIN.Length);
            }
            {
                byte[] bytes = UTF8Encoding.UTF8.GetBytes(config.MOBILEAPN);
                crc = calculateByteBuffer(crc, bytes, bytes.Length);
            }
            {
                byte[] bytes = BitConverter.GetBytes((ulong)(uint)(config.MOBILEAUTHTYPE));
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32)); // this maps to a uint32
            }
            {
                byte[] bytes = UTF8Encoding.UTF8.GetBytes(config.MOBILEUSERNAME);
                crc = calculateByteBuffer(crc, bytes, bytes.Length);
            }
            {
                byte[] bytes = config.MOBILEPASSWORD.ToByteArray();
                crc = calculateByteBuffer(crc, bytes, config.MOBILEPASSWORD.Length);
            }
            {
                // CONNECTIONTYPE and the three report timeouts go to GetBytes without a cast, so
                // the bytes come from each field's own numeric type, cut to the first four.
                byte[] bytes = BitConverter.GetBytes(config.CONNECTIONTYPE);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }
            {
                byte[] bytes = BitConverter.GetBytes(config.ETHERNETREPORTTIMEOUT);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }
            {
                byte[] bytes = BitConverter.GetBytes(config.WIFIREPORTTIMEOUT);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }
            {
                byte[] bytes = BitConverter.GetBytes(config.MOBILEREPORTTIMEOUT);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }
            {
                byte[] bytes = UTF8Encoding.UTF8.GetBytes(config.COUNTRYCODE);
                crc = calculateByteBuffer(crc, bytes, bytes.Length);
            }
            {
                byte[] bytes = BitConverter.GetBytes((ulong)(uint)(config.MOBILESIMSELECTION));
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32)); // this maps to a uint32
            }
            {
                byte[] bytes = BitConverter.GetBytes((ulong)(uint)(config.MOBILEROAMING));
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32)); // this maps to a uint32
            }
            {
                byte[] bytes = BitConverter.GetBytes((ulong)(uint)(config.WIFISECURITYMODE));
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32)); // this maps to a uint32
            }
            {
                byte[] bytes = BitConverter.GetBytes((ulong)(uint)(config.WIFIEAPAUTHENTICATIONTYPE));
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32)); // this maps to a uint32
            }
            {
                // The client certificate, CA certificate, private key and passphrase enter as raw
                // bytes in this order. Each uses its own Length, so their sizes may differ freely.
                byte[] bytes = config.WIFICLIENTCERTIFICATE.ToByteArray();
                crc = calculateByteBuffer(crc, bytes, config.WIFICLIENTCERTIFICATE.Length);
            }
            {
                byte[] bytes = config.WIFICACERTIFICATE.ToByteArray();
                crc = calculateByteBuffer(crc, bytes, config.WIFICACERTIFICATE.Length);
            }
            {
                byte[] bytes = config.WIFIPRIVATEKEY.ToByteArray();
                crc = calculateByteBuffer(crc, bytes, config.WIFIPRIVATEKEY.Length);
            }
            {
                byte[] bytes = config.WIFIPRIVATEKEYPASSPHRASE.ToByteArray();
                crc = calculateByteBuffer(crc, bytes, config.WIFIPRIVATEKEYPASSPHRASE.Length);
            }
            {
                // This enum is cast only to uint, which gives exactly four bytes. On a
                // little-endian host these match what the (ulong)(uint) form above hashes.
                byte[] bytes = BitConverter.GetBytes((uint)(config.WIFIPRIVATEKEYPASSPHRASEFSID));
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32)); // this maps to a uint32
            }
            {
                // The EAP identity strings and match rules that follow are UTF-8 text. An empty
                // one contributes no bytes but keeps its place in the order.
                byte[] bytes = UTF8Encoding.UTF8.GetBytes(config.WIFIEAPIDENTITYSTRING);
                crc = calculateByteBuffer(crc, bytes, bytes.Length);
            }
            {
                byte[] bytes = UTF8Encoding.UTF8.GetBytes(config.WIFIEAPANONYMOUSIDSTRING);
                crc = calculateByteBuffer(crc, bytes, bytes.Length);
            }
            {
                byte[] bytes = UTF8Encoding.UTF8.GetBytes(config.WIFIPHASE2AUTHENTICATIONTYPE);
                crc = calculateByteBuffer(crc, bytes, bytes.Length);
            }
            {
                byte[] bytes = UTF8Encoding.UTF8.GetBytes(config.WIFISUBJECTMATCH);
                crc = calculateByteBuffer(crc, bytes, bytes.Length);
            }
            {
                byte[] bytes = UTF8Encoding.UTF8.GetBytes(config.WIFIALTERNATIVESUBJECTMATCH);
                crc = calculateByteBuffer(crc, bytes, bytes.Length);
            }
            {
                byte[] bytes = UTF8Encoding.UTF8.GetBytes(config.WIFIDOMAINMATCH);
                crc = calculateByteBuffer(crc, bytes, bytes.Length);
            }
            {
                byte[] bytes = UTF8Encoding.UTF8.GetBytes(config.WIFIDOMAINSUFFIXMATCH);
                crc = calculateByteBuffer(crc, bytes, bytes.Length);
            }

            return crc;
        }
        /// <summary>
        /// Folds the NTP settings: four server addresses as UTF-8 text, then NTPREPORTADJ and
        /// NTPREPORTTIMEOUT as four bytes each.
        /// </summary>
        private static uint calcCrc_NtpConfiguration(Ntpconfiguration.NtpConfiguration config, uint crc)
        {
            {
                byte[] bytes = UTF8Encoding.UTF8.GetBytes(config.ADDRESS1);
                crc = calculateByteBuffer(crc, bytes, bytes.Length);
            }

            {
                byte[] bytes = UTF8Encoding.UTF8.GetBytes(config.ADDRESS2);
                crc = calculateByteBuffer(crc, bytes, bytes.Length);
            }

            {
                byte[] bytes = UTF8Encoding.UTF8.GetBytes(config.ADDRESS3);
                crc = calculateByteBuffer(crc, bytes, bytes.Length);
            }

            {
                byte[] bytes = UTF8Encoding.UTF8.GetBytes(config.ADDRESS4);
                crc = calculateByteBuffer(crc, bytes, bytes.Length);
            }

            {
                // The two numeric NTP values come after all four addresses, so the text bytes
                // always come before the 8 numeric bytes in this section.
                byte[] bytes = BitConverter.GetBytes(config.NTPREPORTADJ);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.NTPREPORTTIMEOUT);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            return crc;
        }

        /// <summary>
        /// Folds one sensor entry: its hardware id as UTF-8 text, followed by five 4-byte numbers.
        /// An entry with a 12-byte id adds 12 + 20 = 32 bytes.
        /// </summary>
        private static uint calcCrc_SensorMeasurementConfiguration(Sensormeasurementconfiguration.SensorMeasurementConfiguration config, uint crc)
        {
            {
                byte[] bytes = UTF8Encoding.UTF8.GetBytes(config.SENSORHWID);
                crc = calculateByteBuffer(crc, bytes, bytes.Length);
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.SENSORVIRTUALID);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                // FUNCTIONALLOCATIONCONFIGID is also hashed in each location entry. Each copy is
                // hashed where it sits, so one id counts once for every entry that holds it.
                byte[] bytes = BitConverter.GetBytes(config.FUNCTIONALLOCATIONCONFIGID);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.MEASUREMENTCMDPARAM);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.SENSORMISSINGTIMEOUT);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.SENSORSTATUS2REQUESTRATE);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            return crc;
        }
        /// <summary>
        /// Folds the 105 numeric fields of ConfigurationV1 at four bytes each, 420 bytes in all,
        /// with no text or byte-string fields. The comments below give each group's byte range
        /// within that sequence.
        /// </summary>
        public static uint calcCrc_ConfigurationV1(Phase1.ConfigurationV1 config, uint crc)
        {
            {
                // TMEASSLOT and FMAXCONFIG take bytes 0–7, and the ACC group starts at byte 8.
                byte[] bytes = BitConverter.GetBytes(config.TMEASSLOT);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.FMAXCONFIG);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                // The twelve ACC fields occupy bytes 8–55.
                byte[] bytes = BitConverter.GetBytes(config.ACCMEASRATE);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ACCNUMSAMPLES);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ACCTWFSAVERATE);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ACCPPHIGHTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ACCPPHIGHHIGHTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ACCPPLOWTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ACCPPLOWLOWTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ACCPPALARMHYS);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ACCPPALARMN);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ACCPPALARMM);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ACCPPSTATUSFRAMETRIGGER);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ACCPPTWFTRIGGER);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                // The twelve VEL fields, in the same pattern as ACC, occupy bytes 56–103.
                byte[] bytes = BitConverter.GetBytes(config.VELMEASRATE);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.VELNUMSAMPLES);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.VELTWFSAVERATE);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.VELRMSHIGHTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.VELRMSHIGHHIGHTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.VELRMSLOWTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.VELRMSLOWLOWTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.VELRMSALARMHYS);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.VELRMSALARMN);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.VELRMSALARMM);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.VELRMSSTATUSFRAMETRIGGER);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.VELRMSTWFTRIGGER);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                // The twelve ENV1 fields occupy bytes 104–151.
                byte[] bytes = BitConverter.GetBytes(config.ENV1MEASRATE);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV1NUMSAMPLES);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV1TWFSAVERATE);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV1PPHIGHTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV1PPHIGHHIGHTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV1PPLOWTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV1PPLOWLOWTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV1PPALARMHYS);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV1PPALARMN);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV1PPALARMM);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV1STATUSFRAMETRIGGER);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV1TWFTRIGGER);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                // The twelve ENV2 fields occupy bytes 152–199.
                byte[] bytes = BitConverter.GetBytes(config.ENV2MEASRATE);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV2NUMSAMPLES);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV2TWFSAVERATE);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV2PPHIGHTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV2PPHIGHHIGHTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV2PPLOWTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV2PPLOWLOWTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV2PPALARMHYS);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV2PPALARMN);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV2PPALARMM);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV2STATUSFRAMETRIGGER);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV2TWFTRIGGER);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                // The twelve ENV3 fields occupy bytes 200–247.
                byte[] bytes = BitConverter.GetBytes(config.ENV3MEASRATE);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV3NUMSAMPLES);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV3TWFSAVERATE);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV3PPHIGHTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV3PPHIGHHIGHTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV3PPLOWTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV3PPLOWLOWTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV3PPALARMHYS);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV3PPALARMN);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV3PPALARMM);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV3STATUSFRAMETRIGGER);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV3TWFTRIGGER);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                // The twelve ENV4 fields occupy bytes 248–295.
                byte[] bytes = BitConverter.GetBytes(config.ENV4MEASRATE);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV4NUMSAMPLES);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV4TWFSAVERATE);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV4PPHIGHTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV4PPHIGHHIGHTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV4PPLOWTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV4PPLOWLOWTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV4PPALARMHYS);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV4PPALARMN);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV4PPALARMM);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV4STATUSFRAMETRIGGER);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV4TWFTRIGGER);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                // The TEMP group has ten fields, bytes 296–335. It has no NUMSAMPLES or
                // TWFSAVERATE entry, so it is two fields shorter than the groups above.
                byte[] bytes = BitConverter.GetBytes(config.TEMPMEASRATE);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.TEMPHIGHTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.TEMPHIGHHIGHTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.TEMPLOWTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.TEMPLOWLOWTRH);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.TEMPALARMHYS);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.TEMPALARMN);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.TEMPALARMM);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.TEMPSTATUSFRAMETRIGGER);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.TEMPTWFTRIGGER);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                // STATUSTXRATE and STATUS2TXRATE occupy bytes 336–343.
                byte[] bytes = BitConverter.GetBytes(config.STATUSTXRATE);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.STATUS2TXRATE);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                // The seven NOTNORMAL rates, bytes 344–371, follow the same ACC, VEL, ENV1–ENV4,
                // TEMP order as the groups above.
                byte[] bytes = BitConverter.GetBytes(config.ACCMEASRATENOTNORMAL);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.VELMEASRATENOTNORMAL);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV1MEASRATENOTNORMAL);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV2MEASRATENOTNORMAL);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV3MEASRATENOTNORMAL);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.ENV4MEASRATENOTNORMAL);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.TEMPMEASRATENOTNORMAL);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                // STILLALIVEHEARTBEATTIME and FWUPDATETIMEOUT occupy bytes 372–379.
                byte[] bytes = BitConverter.GetBytes(config.STILLALIVEHEARTBEATTIME);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.FWUPDATETIMEOUT);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                // The ten reserved fields occupy bytes 380–419 and are hashed like any other
                // field, so a nonzero reserved value changes the checksum.
                byte[] bytes = BitConverter.GetBytes(config.CFGRESERVED1);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.CFGRESERVED2);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.CFGRESERVED3);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.CFGRESERVED4);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.CFGRESERVED5);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.CFGRESERVED6);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.CFGRESERVED7);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.CFGRESERVED8);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.CFGRESERVED9);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.CFGRESERVED10);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            return crc;
        }

        /// <summary>
        /// Folds the mesh id and key, VIRTUALID, NODETYPE, location, user, timestamp and ten
        /// reserved numbers of Configuration2V1, in that order.
        /// </summary>
        public static uint calcCrc_Configuration2V1(Phase1.Configuration2V1 config, uint crc)
        {

            {
                byte[] bytes = BitConverter.GetBytes(config.MESHPANID);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                // The mesh key is raw bytes sized by its own Length, so keys of any size are
                // hashed whole.
                byte[] bytes = config.MESHENCRYPTIONKEY.ToByteArray();
                crc = calculateByteBuffer(crc, bytes, config.MESHENCRYPTIONKEY.Length);
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.VIRTUALID);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.NODETYPE);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                // LOCATIONSTRING is taken through ToByteArray, so its stored bytes are hashed as
                // they are, with no text encoding step.
                byte[] bytes = config.LOCATIONSTRING.ToByteArray();
                crc = calculateByteBuffer(crc, bytes, config.LOCATIONSTRING.Length);
            }

            {
                byte[] bytes = config.USERID.ToByteArray();
                crc = calculateByteBuffer(crc, bytes, config.USERID.Length);
            }

            {
                // TIMESTAMP contributes four bytes here, while calcCrc_GatewayConfiguration2
                // hashes eight. If the value is 64-bit, only the first four GetBytes bytes count,
                // which is the low half on a little-endian host.
                byte[] bytes = BitConverter.GetBytes(config.TIMESTAMP);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                // The ten reserved numbers that follow add 40 bytes at the end of this section.
                byte[] bytes = BitConverter.GetBytes(config.CFG2RESERVED1);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.CFG2RESERVED2);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.CFG2RESERVED3);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.CFG2RESERVED4);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.CFG2RESERVED5);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.CFG2RESERVED6);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.CFG2RESERVED7);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.CFG2RESERVED8);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.CFG2RESERVED9);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = BitConverter.GetBytes(config.CFG2RESERVED10);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            return crc;
        }
        /// <summary>
        /// Folds a configuration made of byte-string fields plus one 4-byte TIMESTAMP. Every field
        /// except TIMESTAMP uses its own Length, so certificates and keys of any size are hashed
        /// whole.
        /// </summary>
        public static uint calcCrc_ConfigurationNB2V1(Phase1.Configuration2NBV1 config, uint crc)
        {

            {
                byte[] bytes = config.LOCATIONSTRING.ToByteArray();
                crc = calculateByteBuffer(crc, bytes, config.LOCATIONSTRING.Length);
            }

            {
                byte[] bytes = config.USERID.ToByteArray();
                crc = calculateByteBuffer(crc, bytes, config.USERID.Length);
            }

            {
                // TIMESTAMP is the third step and the only numeric one in this method.
                byte[] bytes = BitConverter.GetBytes(config.TIMESTAMP);
                crc = calculateByteBuffer(crc, bytes, sizeof(UInt32));
            }

            {
                byte[] bytes = config.DEVICEUUID.ToByteArray();
                crc = calculateByteBuffer(crc, bytes, config.DEVICEUUID.Length);
            }

            {
                // The certificate, device key and root CA certificate go in this order, and
                // exchanging two of them with different contents changes the value.
                byte[] bytes = config.X509CERT.ToByteArray();
                crc = calculateByteBuffer(crc, bytes, config.X509CERT.Length);
            }

            {
                byte[] bytes = config.DEVICEPRIVATEKEY.ToByteArray();
                crc = calculateByteBuffer(crc, bytes, config.DEVICEPRIVATEKEY.Length);
            }

            {
                byte[] bytes = config.ROOTCACERT.ToByteArray();
                crc = calculateByteBuffer(crc, bytes, config.ROOTCACERT.Length);
            }

            {
                byte[] bytes = config.IOTENDPOINT.ToByteArray();
                crc = calculateByteBuffer(crc, bytes, config.IOTENDPOINT.Length);
            }

            {
                // The telemetry, events, shadow and jobs topics are hashed last, in that order.
                byte[] bytes = config.IOTTELEMETRYTOPIC.ToByteArray();
                crc = calculateByteBuffer(crc, bytes, config.IOTTELEMETRYTOPIC.Length);
            }

            {
                byte[] bytes = config.IOTEVENTSTOPIC.ToByteArray();
                crc = calculateByteBuffer(crc, bytes, config.IOTEVENTSTOPIC.Length);
            }

            {
                byte[] bytes = config.IOTSHADOWTOPIC.ToByteArray();
                crc = calculateByteBuffer(crc, bytes, config.IOTSHADOWTOPIC.Length);
            }

            {
                byte[] bytes = config.IOTJOBSTOPIC.ToByteArray();
                crc = calculateByteBuffer(crc, bytes, config.IOTJOBSTOPIC.Length);
            }

            return crc;
        }
    }
}
