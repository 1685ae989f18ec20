/*
 * Console example that asks IntegraComprovei for the history of the DANFE key given as the first
 * argument, then prints the return code and message, the DANFE's number, series and document, and
 * one line per occurrence.
 */
using System;
using System.Collections.Generic;
using IntegracaoComprovei;
using IntegracaoComprovei.DanfeResponse;

namespace GetDanfeHistory
{
    public class Program
    {
        // dotnet run --project examples/GetDanfeHistory -- <chave de 44 digitos>
        public static void Main(string[] args)
        {
            var resposta = new IntegraComprovei().getDanfeHistory(args[0]);
            // A null answer ends the run; the tests expect null when the service refuses the
            // credentials.
            if (resposta == null)
            {
                Console.WriteLine("getDanfeHistory returned null");
                return;
            }
            Console.WriteLine("CodigoRetorno: " + resposta.CodigoRetorno);
            Console.WriteLine("MensagemRetorno: " + resposta.MensagemRetorno);
            Danfe danfe = resposta.Danfe;
            // With no Danfe element, as for a key the service does not know, only the code and
            // message get printed.
            if (danfe == null)
                return;
            // The ?. operators turn any element missing from the answer into an empty field
            // instead of an exception.
            Console.WriteLine("Danfe: Numero " + danfe.Numero?.Text + ", Serie " + danfe.Serie?.Text + ", Documento " + danfe.Documento?.Text);
            // A missing Ocorrencias element or list falls back to an empty list, so the loop
            // simply does not run.
            foreach (Ocorrencia ocorrencia in danfe.Ocorrencias?.Ocorrencia ?? new List<Ocorrencia>())
            {
                // Two Foto values print as "a, b", and none print as an empty field.
                Console.WriteLine(ocorrencia.Data?.Text + " | " + ocorrencia.Codigo?.Text + " | " + ocorrencia.Descricao?.Text
                    + " | Placa " + ocorrencia.Rota?.Placa?.Text + " | Transportadora " + ocorrencia.Rota?.Transportadora?.Nome?.Text
                    + " | Motorista " + ocorrencia.Rota?.Motorista?.Nome?.Text
                    + " | Fotos " + string.Join(", ", ocorrencia.Fotos?.Foto ?? new List<string>()));
            }
        }
    }
}
