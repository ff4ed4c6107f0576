/*
 * Fans each audit event out to every listener in the held collection, in its iteration order, so
 * one Checker can drive several reports. Elements are cast to AuditListener as each event reaches
 * them, and an exception from one listener keeps that event from the listeners after it.
 */
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// Hands every event to each listener in turn.
    /// </summary>
    internal sealed class CompositeAuditListener : Object, AuditListener
    {
        private readonly Collection _listeners;

        public CompositeAuditListener(Collection listeners)
        {
            Assert.NotNull(listeners, "listeners");
            _listeners = listeners;
        }

        public void startCheck(Options options)
        {
            // A fresh iterator for each event, so every event visits the listeners in the same
            // order.
            for (Iterator iterator = _listeners.iterator(); iterator.hasNext();)
            {
                ((AuditListener)iterator.next()).startCheck(options);
            }
        }

        public void fileProcessed(SourceFile sourceFile)
        {
            for (Iterator iterator = _listeners.iterator(); iterator.hasNext();)
            {
                ((AuditListener)iterator.next()).fileProcessed(sourceFile);
            }
        }

        public void startSet(int lineCount)
        {
            for (Iterator iterator = _listeners.iterator(); iterator.hasNext();)
            {
                ((AuditListener)iterator.next()).startSet(lineCount);
            }
        }

        public void block(Block block)
        {
            for (Iterator iterator = _listeners.iterator(); iterator.hasNext();)
            {
                ((AuditListener)iterator.next()).block(block);
            }
        }

        public void endSet(string text)
        {
            for (Iterator iterator = _listeners.iterator(); iterator.hasNext();)
            {
                ((AuditListener)iterator.next()).endSet(text);
            }
        }

        public void endCheck(CheckSummary summary)
        {
            for (Iterator iterator = _listeners.iterator(); iterator.hasNext();)
            {
                ((AuditListener)iterator.next()).endCheck(summary);
            }
        }
    }
}
