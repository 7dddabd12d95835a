/*
 * Provides the in-memory message record and the list wrapper that Postbox fills and walks. Each
 * BankingMessage holds a type code, an ID, a file path and a state, and BankingMessages keeps them
 * in insertion order behind an indexer, Add, AddNew, Remove and enumeration.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Daltetec.Pelriro.Sys.ProtobufNet.Interop.Data
{
    internal class BankingMessage : IBankingMessage
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public BankingMessage()
        {
        }


        public int Type { get; set;}

        public string ID { get; set; }

        public string File { get; set; }

        public int State { get; set; }

    }


    internal class BankingMessages : IBankingMessages, IEnumerable
    {

        private List<IBankingMessage> _BankingMessageList;


        /// <summary>
        /// Constructor
        /// </summary>
        public BankingMessages()
        {
            _BankingMessageList = new List<IBankingMessage>();
        }

        /// <summary>
        /// Fetch instance of message for index
        /// </summary>
        /// <param name="index">Int32 value argument</param>
        /// <returns>IBankingMessage</returns>
        public IBankingMessage this[int index]
        {
            get { return _BankingMessageList[index]; }
        }

        /// <summary>
        /// Add message
        /// </summary>
        /// <param name="message">IBankingMessage</param>
        public void Add(IBankingMessage message)
        {
            _BankingMessageList.Add(message);
        }

        /// <summary>
        /// Add new message and provide instance
        /// </summary>
        /// <returns>IBankingMessage</returns>
        public IBankingMessage AddNew()
        {
            // The instance is added before it is returned, so the caller fills in a message that
            // is already counted and enumerable.
            IBankingMessage message = new BankingMessage();
            _BankingMessageList.Add(message);
            return message;
        }

        public void Remove(int index)
        {
            // RemoveAt shifts every later message down by one index.
            _BankingMessageList.RemoveAt(index);
        }

        public int Count
        {
            get { return _BankingMessageList.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            // Count is read on each step instead of using List's enumerator, so changing the list
            // during a foreach does not throw. Removing the item at index 2 moves item 3 into slot
            // 2, which the loop then skips.
            for (int index = 0; index < _BankingMessageList.Count; index++)
            {
                yield return _BankingMessageList[index];
            }
        }

    }

}
