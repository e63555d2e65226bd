/*
 * Holds private fields for a byte message, protocol version, counter and ID.
 */
using System.Collections.Generic;

class GPGMessage {
	private List<byte> message;
	private short protocolVersion;
	private int messageCounter;
	private short messageID;
}
