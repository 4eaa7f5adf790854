/*
 * Progress callback that receives a total file size and the amount processed so far.
 */
namespace com.bribevex.Common
{
    public delegate void ProgressDelegate(long fileSize, long processSize);
}
