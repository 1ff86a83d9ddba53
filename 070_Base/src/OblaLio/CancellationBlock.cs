/*
 * Keeps a per-thread stack of cancellation tokens: each new block becomes current on its thread
 * and links to the previous one, and disposing restores that one, so blocks must be disposed in
 * reverse order on the creating thread.
 */
using System;
using System.Threading;


namespace OblaLio {
  public class CancellationBlock : Disposable {
    readonly CancellationBlock previousBlock;
    readonly CancellationToken token;

    [ThreadStatic]
    static CancellationBlock currentBlock;

    public CancellationBlock(CancellationToken token) {
      this.token = token;
      this.previousBlock = CancellationBlock.currentBlock;
      CancellationBlock.currentBlock = this;
    }

    protected override void Dispose(bool disposing) {
      try {
        CancellationBlock.currentBlock = this.previousBlock;
      } finally {
        base.Dispose(disposing);
      }
    }

    public static void ThrowIfCancellationRequested() {
      // With no block open on this thread, the check never throws.
      if (currentBlock == null)
        return;
      currentBlock.token.ThrowIfCancellationRequested();
    }
  }
}
