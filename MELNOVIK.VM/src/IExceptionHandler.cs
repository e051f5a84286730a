/*
 * Contract for reporting exceptions asynchronously, with or without a caption.
 */
using System;
using System.Threading.Tasks;

namespace MELNOVIK
{
 public interface IExceptionHandler
 {
  Task HandleException(Exception e);

  Task HandleException(string caption, Exception e);
 }
}
