# Sinh các file .docx nhỏ cho test (tests/data): python3 tests/data/mkdocx.py
import zipfile, sys
from xml.sax.saxutils import escape
W='xmlns:w="http://schemas.openxmlformats.org/wordprocessingml/2006/main" xmlns:r="http://schemas.openxmlformats.org/officeDocument/2006/relationships"'
def run(t, sz=14, b=False, i=False, u=False, font='Times New Roman'):
    rpr='<w:rFonts w:ascii="%s" w:hAnsi="%s"/>'%(font,font)+('<w:b/>' if b else '')+('<w:i/>' if i else '')+('<w:u w:val="single"/>' if u else '')+'<w:sz w:val="%d"/>'%int(sz*2)
    return '<w:r><w:rPr>%s</w:rPr><w:t xml:space="preserve">%s</w:t></w:r>'%(rpr,escape(t))
def para(runs, jc='both', ind=None, first=None, before=0, after=6, line=None, sz=14, font='Times New Roman'):
    ppr='<w:spacing w:before="%d" w:after="%d"%s/>'%(before*20,after*20,(' w:line="%d" w:lineRule="auto"'%line) if line else '')
    if ind is not None or first is not None: ppr+='<w:ind w:left="%d" w:firstLine="%d"/>'%((ind or 0)*20,(first or 0)*20)
    ppr+='<w:jc w:val="%s"/><w:rPr><w:rFonts w:ascii="%s" w:hAnsi="%s"/><w:sz w:val="%d"/></w:rPr>'%(jc,font,font,int(sz*2))
    if not runs.startswith('<w:r>'): runs=run(runs,sz=sz,font=font)
    return '<w:p><w:pPr>%s</w:pPr>%s</w:p>'%(ppr,runs)
def table(rows, widths):
    g=''.join('<w:gridCol w:w="%d"/>'%(w*20) for w in widths)
    out='<w:tbl><w:tblPr><w:tblW w:w="%d" w:type="dxa"/><w:tblLayout w:type="fixed"/></w:tblPr><w:tblGrid>%s</w:tblGrid>'%(sum(widths)*20,g)
    for r in rows:
        out+='<w:tr>'
        for c,w in zip(r,widths):
            out+='<w:tc><w:tcPr><w:tcW w:w="%d" w:type="dxa"/></w:tcPr>%s</w:tc>'%(w*20,''.join(c))
        out+='</w:tr>'
    return out+'</w:tbl>'
def write(path, body, margins=(2,2,3,2), landscape=False, page_header=False):
    t,bm,l,r=[int(x*567) for x in margins]
    w,h=(11906,16838) if not landscape else (16838,11906)
    hdr='<w:headerReference w:type="default" r:id="rIdH"/>' if page_header else ''
    sect='<w:sectPr>%s<w:pgSz w:w="%d" w:h="%d"%s/><w:pgMar w:top="%d" w:right="%d" w:bottom="%d" w:left="%d" w:header="720" w:footer="720" w:gutter="0"/></w:sectPr>'%(hdr,w,h,' w:orient="landscape"' if landscape else '',t,r,bm,l)
    doc='<?xml version="1.0" encoding="UTF-8" standalone="yes"?><w:document %s><w:body>%s%s</w:body></w:document>'%(W,body,sect)
    ct='<?xml version="1.0" encoding="UTF-8"?><Types xmlns="http://schemas.openxmlformats.org/package/2006/content-types"><Default Extension="rels" ContentType="application/vnd.openxmlformats-package.relationships+xml"/><Default Extension="xml" ContentType="application/xml"/><Override PartName="/word/document.xml" ContentType="application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml"/>%s</Types>'%('<Override PartName="/word/header1.xml" ContentType="application/vnd.openxmlformats-officedocument.wordprocessingml.header+xml"/>' if page_header else '')
    rels='<?xml version="1.0" encoding="UTF-8"?><Relationships xmlns="http://schemas.openxmlformats.org/package/2006/relationships"><Relationship Id="rId1" Type="http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument" Target="word/document.xml"/></Relationships>'
    drels='<?xml version="1.0" encoding="UTF-8"?><Relationships xmlns="http://schemas.openxmlformats.org/package/2006/relationships">%s</Relationships>'%('<Relationship Id="rIdH" Type="http://schemas.openxmlformats.org/officeDocument/2006/relationships/header" Target="header1.xml"/>' if page_header else '')
    with zipfile.ZipFile(path,'w',zipfile.ZIP_DEFLATED) as z:
        z.writestr('[Content_Types].xml',ct); z.writestr('_rels/.rels',rels); z.writestr('word/document.xml',doc); z.writestr('word/_rels/document.xml.rels',drels)
        if page_header:
            z.writestr('word/header1.xml','<?xml version="1.0" encoding="UTF-8"?><w:hdr %s><w:p><w:pPr><w:jc w:val="center"/></w:pPr><w:fldSimple w:instr=" PAGE "><w:r><w:t>1</w:t></w:r></w:fldSimple></w:p></w:hdr>'%W)

def congvan(bad):
    F='Arial' if bad else 'Times New Roman'
    hdr_left=[para(run('TỔNG CÔNG TY ĐIỆN LỰC MIỀN BẮC',sz=12),jc='center',after=0,sz=12),
              para(run('CÔNG TY ĐIỆN LỰC NINH BÌNH',sz=12 if bad else 13,b=not bad),jc='center',after=0,sz=13)]
    hdr_right=[para(run('CỘNG HÒA XÃ HỘI CHỦ NGHĨA VIỆT NAM',sz=11 if bad else 12,b=True),jc='center',after=0,sz=12),
               para(run('Độc lập - Tự do - Hạnh phúc' if not bad else 'Độc lập - Tự do - Hạnh Phúc',sz=13,b=True),jc='center',after=0,sz=13)]
    row2_left=[para(run('Số: 123/PCNB-KT',sz=13),jc='center',after=0,sz=13),
               para(run('V/v triển khai kiểm tra an toàn điện',sz=12),jc='center',after=0,sz=12)]
    row2_right=[para(run('Ninh Bình, ngày 10 tháng 12 năm 2026',sz=14,i=not bad),jc='center',after=0,sz=14)]
    body=table([[hdr_left,hdr_right],[row2_left,row2_right]],[180,273])
    body+=para(run('Kính gửi: Các đơn vị trực thuộc.',sz=14),jc='center',before=12,after=12)
    body+=para(run('Căn cứ kế hoạch công tác năm 2026 của Công ty, Công ty yêu cầu các đơn vị thực hiện kiểm tra an toàn điện trong tháng 12 năm 2026.',sz=12 if bad else 14,font=F),jc='both',first=28,after=6,font=F)
    body+=para(run(('Các đơn vị báo cáo kết quả về phòng Kỹ thuật trước ngày 25 tháng 12 năm 2026 để tổng hợp, ' + ('đảm bảo sử lý dứt điểm các tồn tại.' if bad else 'đảm bảo xử lý dứt điểm các tồn tại.')),sz=14,font=F),jc='both',first=28,after=6,font=F)
    body+=para(run('Trân trọng./.',sz=14,font=F),jc='both',first=28,after=6,font=F)
    sign_left=[para(run('Nơi nhận:',sz=12,b=True,i=True),jc='left',after=0,sz=12),
               para(run('- Như trên;',sz=11),jc='left',after=0,sz=11),
               para(run('- Lưu: VT, KT.',sz=11),jc='left',after=0,sz=11)]
    sign_right=[para(run('KT. GIÁM ĐỐC',sz=14,b=True),jc='center',after=0),
                para(run('PHÓ GIÁM ĐỐC',sz=14,b=True),jc='center',after=0),
                para('',jc='center',after=0),para('',jc='center',after=0),para('',jc='center',after=0),para('',jc='center',after=0),para('',jc='center',after=0),para('',jc='center',after=0),
                para(run('Nguyễn Văn A',sz=14,b=True),jc='center',after=0)]
    body+=table([[sign_left,sign_right]],[226,227])
    return body

out=sys.argv[1] if len(sys.argv)>1 else __import__('os').path.dirname(__import__('os').path.abspath(__file__))
write(out+'/congvan_dung.docx', congvan(False))
write(out+'/congvan_sai.docx', congvan(True), margins=(1.5,2,2.5,2))
